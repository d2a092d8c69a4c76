/*
 * Exercises small interface components one at a time, building objects with Obj, Add, Inactive and
 * Label, then either stepping the host so Start and Update run or calling their handlers directly.
 * Input is simulated by writing to Input.axes, Input.keysUp or Input.keysHeld before a step, and
 * results are read from component state, Application flags or variables. Tests whose component
 * looks objects up by name create those objects, such as the cameras, the inventory bar or the
 * subtitles label, before the step that finds them.
 */
using System.Collections.Generic;
using AC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class InterfaceTests : SceneTest
{
    [Fact]
    public void AmigaLoadingColoursItsSprite()
    {
        AmigaLoading loading = Obj("Loading", typeof(SpriteRenderer)).AddComponent<AmigaLoading>();
        loading.loadingColors = new[] { Color.white, new Color(1f, 0f, 0f) };
        // SetColor(1) picks the second entry of loadingColors for the sprite renderer.
        loading.SetColor(1);
        Assert.Equal(new Color(1f, 0f, 0f), loading.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TheCanvasTakesTheDuplicatedCameraUnlessIgnoredAndKeepsTheLast()
    {
        AttachCanvasToLetterBoxCamera attach = Obj("Canvas", typeof(Canvas)).AddComponent<AttachCanvasToLetterBoxCamera>();
        Camera main = Obj("Main Camera", typeof(Camera)).GetComponent<Camera>();
        Camera duplicated = Obj("Duplicated Camera", typeof(Camera)).GetComponent<Camera>();
        // Both cameras exist before the first step; with ignoreDuplicatedCamera false the canvas
        // takes the one named Duplicated Camera.
        Host.Step();
        Assert.Same(duplicated, attach.GetComponent<Canvas>().worldCamera);
        attach.ignoreDuplicatedCamera = true;
        Host.Step();
        Assert.Same(main, attach.GetComponent<Canvas>().worldCamera);
        // Deactivating the main camera does not clear the canvas: the next step keeps the last
        // camera it was given.
        main.gameObject.SetActive(false);
        Host.Step();
        Assert.Same(main, attach.GetComponent<Canvas>().worldCamera);
    }

    [Fact]
    public void AudioFadeOutReachesZeroInOneSecondThenStops()
    {
        AudioFadeOut fade = Obj("Music", typeof(AudioSource)).AddComponent<AudioFadeOut>();
        AudioSource source = fade.GetComponent<AudioSource>();
        source.Play();
        source.volume = 0.8f;
        // Given a fade that ends in one second, 45 steps leave the volume above 0 and still
        // playing while 55 reach 0 and stop, so each host step lies between 1/55 and 1/45 of a
        // second.
        fade.StartFadeOut();
        Host.Step(45);
        Assert.True(source.volume > 0f && source.isPlaying);
        Host.Step(10);
        Assert.Equal(0f, source.volume);
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void TheGridFollowsThePanelWidth()
    {
        // The panel width is only input; the test fixes the outputs, a cell width of 70 and a
        // local position offset by half a cell (35) with opposite signs on x and y.
        GameObject panel = Obj("Panel", typeof(RectTransform));
        ((RectTransform)panel.transform).sizeDelta = new Vector2(639.707426f, 100f);
        AutoGridResizer grid = Obj("Grid", typeof(RectTransform), typeof(GridLayoutGroup)).AddComponent<AutoGridResizer>();
        grid.panel = panel;
        Host.Step();
        Assert.Equal(70f, grid.GetComponent<GridLayoutGroup>().cellSize.x, 3);
        Assert.Equal(3.67f - 35f, grid.transform.localPosition.x, 3);
        Assert.Equal(1.33f + 35f, grid.transform.localPosition.y, 3);
    }

    [Fact]
    public void TheInventoryButtonFollowsTheBarSize()
    {
        ((RectTransform)Obj("InventoryBar", typeof(RectTransform)).transform).sizeDelta = new Vector2(639.707426f, 359.67099f);
        // The bar is found by the name InventoryBar, so it is created before the first step, which
        // places the button at 222, 63.8.
        AutoInventoryButtonPosition button = Add<AutoInventoryButtonPosition>("InventoryButton");
        Host.Step();
        Assert.Equal(222f, button.transform.localPosition.x, 3);
        Assert.Equal(63.8f, button.transform.localPosition.y, 3);
    }

    [Fact]
    public void AutoResizerTakesTheTextsPreferredSize()
    {
        AutoResizer resizer = Obj("Box", typeof(RectTransform)).AddComponent<AutoResizer>();
        Text text = Label("Text");
        text.text = "Hello\nthere";
        resizer.TextElement = text.gameObject;
        // One step copies the text's preferredWidth and preferredHeight into the box's sizeDelta,
        // so the two-line text sets both dimensions.
        Host.Step();
        Assert.Equal(new Vector2(text.preferredWidth, text.preferredHeight), ((RectTransform)resizer.transform).sizeDelta);
    }

    [Fact]
    public void AutoResizerSubtitlesTakesTheSubtitlesLabelsPreferredSize()
    {
        // The label is found by the name SubtitlesLabel, so it is created and filled before the
        // resizer is added and stepped.
        Text text = Label("SubtitlesLabel");
        text.text = "Who goes there?";
        AutoResizerSubtitles resizer = Obj("Box", typeof(RectTransform)).AddComponent<AutoResizerSubtitles>();
        Host.Step();
        Assert.Equal(new Vector2(text.preferredWidth, text.preferredHeight), ((RectTransform)resizer.transform).sizeDelta);
    }

    [Fact]
    public void TheBikeMenuWheelClicksOnlyWhileGlobal38IsTrue()
    {
        List<string> clicks = new List<string>();
        BikeMenuScrollWheelScroller scroller = Add<BikeMenuScrollWheelScroller>("BikeMenu");
        scroller.UpButton = Clickable("Up", clicks);
        scroller.DownButton = Clickable("Down", clicks);
        Input.axes["Mouse ScrollWheel"] = 0.1f;
        // The wheel is read on each step: this upward step is ignored while global 38 is false, so
        // only the two later steps click.
        Host.Step();
        GlobalVariables.SetBooleanValue(38, true);
        Host.Step();
        Input.axes["Mouse ScrollWheel"] = -0.1f;
        Host.Step();
        Assert.Equal(new[] { "Up", "Down" }, clicks);
    }

    [Fact]
    public void ScrollWheelScrollerClicksTheNamedButtons()
    {
        List<string> clicks = new List<string>();
        ScrollWheelScroller scroller = Add<ScrollWheelScroller>("List");
        // Buttons are given by name and created afterwards, so they are found at step time; a
        // negative wheel value clicks Down and a positive one Up.
        scroller.UpButton = "Up";
        scroller.DownButton = "Down";
        Clickable("Up", clicks);
        Clickable("Down", clicks);
        Input.axes["Mouse ScrollWheel"] = -0.1f;
        Host.Step();
        Input.axes["Mouse ScrollWheel"] = 0.1f;
        Host.Step();
        Assert.Equal(new[] { "Down", "Up" }, clicks);
    }

    [Fact]
    public void TheBoatSavesThePlayersPositionAndPutsItBack()
    {
        BoatSavePosition boat = Add<BoatSavePosition>("Boat");
        boat.ThePlayer = Obj("Player");
        boat.ThePlayer.transform.position = new Vector3(2f, 3f, 4f);
        // SavePosition stores the player's x and y in locals 0 and 1; RestorePosition puts them on
        // the boat's own transform with z 0, not on the player.
        boat.gameObject.SendMessage("SavePosition");
        Assert.Equal((2f, 3f), (LocalVariables.GetFloatValue(0), LocalVariables.GetFloatValue(1)));
        boat.gameObject.SendMessage("RestorePosition");
        Assert.Equal(new Vector3(2f, 3f), boat.transform.position);
    }

    [Fact]
    public void ButtonTextIsHighlightedOnHoverOrSelectionAndGreyOnceChosen()
    {
        ButtonTextHoverColor hover = Add<ButtonTextHoverColor>("Button");
        Text text = Label("Text", hover.gameObject);
        // Hover colours the text at once and exit returns white; selection only shows after a
        // step, and a chosen button turns grey after a step even once deselected.
        hover.OnPointerEnter(null);
        Assert.Equal(Rgb(35, 169, 188), text.color);
        hover.OnPointerExit(null);
        Assert.Equal(Color.white, text.color);
        hover.OnSelect(null);
        Host.Step();
        Assert.Equal(Rgb(35, 169, 188), text.color);
        hover.OnDeselect(null);
        hover.setChosen(true);
        Host.Step();
        Assert.Equal(Rgb(115, 115, 115), text.color);
    }

    [Fact]
    public void DialogueButtonTextTakesTheHoverColourThenWhiteOrTheChosenColour()
    {
        DialogueButtonTextHoverColor hover = Add<DialogueButtonTextHoverColor>("Option");
        Text text = Label("Text", hover.gameObject);
        hover.OnPointerEnter(null);
        Assert.Equal(Rgb(34, 65, 243), text.color);
        hover.OnPointerExit(null);
        Assert.Equal(Color.white, text.color);
        // With isAlreadyChosen set, exit gives the chosen colour instead of white.
        hover.isAlreadyChosen = true;
        hover.OnPointerExit(null);
        Assert.Equal(Rgb(186, 211, 255), text.color);
    }

    [Fact]
    public void ClimbingPriorityIsHighOrLow()
    {
        ClimbingAnimPriorityChanger changer = Obj("Climber", typeof(SpriteRenderer)).AddComponent<ClimbingAnimPriorityChanger>();
        changer.HighPriority = 9;
        changer.LowPriority = -2;
        // The high and low values go straight into the sprite's sortingOrder, negative ones
        // included.
        changer.SetHighPriority();
        Assert.Equal(9, changer.GetComponent<SpriteRenderer>().sortingOrder);
        changer.SetLowPriority();
        Assert.Equal(-2, changer.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void CopyTextFromGhostElementCopiesTextAndColourOnAwake()
    {
        // Text and ghost are prepared while the object is inactive because the copy happens on
        // Awake, when SetActive(true) runs.
        CopyTextFromGhostElement copy = Inactive<CopyTextFromGhostElement>("Copy");
        copy.gameObject.AddComponent<Text>();
        copy.ghostElement = Label("Ghost").gameObject;
        copy.ghostElement.GetComponent<Text>().text = "Save";
        copy.enableColor = true;
        copy.selectedColor = new Color(0f, 1f, 0f);
        copy.gameObject.SetActive(true);
        Assert.Equal("Save", copy.GetComponent<Text>().text);
        Assert.Equal(new Color(0f, 1f, 0f), copy.GetComponent<Text>().color);
    }

    [Fact]
    public void ExitToDesktopQuitsOnStart()
    {
        Add<ExitToDesktop>("Exit");
        // Start requests the quit, so one step is enough for Application.quitRequested to record
        // it.
        Host.Step();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HoverSelectsAndLosingSelectionDropsTheHighlight()
    {
        // An EventSystem must exist for EventSystem.current; the button's own OnPointerEnter runs
        // first so isPointerInside is set, then HighlightFix selects the object, and selecting
        // another object must clear it.
        Add<EventSystem>("EventSystem");
        HighlightFix fix = Obj("Button", typeof(Button)).AddComponent<HighlightFix>();
        Button button = fix.GetComponent<Button>();
        button.OnPointerEnter(null);
        fix.OnPointerEnter(null);
        Assert.Same(fix.gameObject, EventSystem.current.currentSelectedGameObject);
        EventSystem.current.SetSelectedGameObject(Obj("Other"));
        Assert.False(button.isPointerInside);
    }

    private static void AssertReleasingOFlipsOutlineAndShadow<T>() where T : MonoBehaviour
    {
        // The shadow starts disabled and the outline enabled; one step lets the switcher start,
        // then releasing O on the next step swaps both.
        GameObject text = Obj("Text", typeof(BetterOutline), typeof(ToJShadow), typeof(T));
        text.GetComponent<ToJShadow>().enabled = false;
        Host.Step();
        Input.keysUp.Add(KeyCode.O);
        Host.Step();
        Assert.False(text.GetComponent<BetterOutline>().enabled);
        Assert.True(text.GetComponent<ToJShadow>().enabled);
    }

    [Fact]
    public void HotSpotsTextDecorationSwitcherFlipsOnO() => AssertReleasingOFlipsOutlineAndShadow<HotSpotsTextDecorationSwitcher>();

    [Fact]
    public void TextDecorationSwitcherFlipsOnO() => AssertReleasingOFlipsOutlineAndShadow<TextDecorationSwitcher>();

    [Fact]
    public void ReleasingSAlternatesShadowOnlyAndOutlineOnly()
    {
        GameObject text = Obj("Subtitles", typeof(BetterOutline), typeof(ToJShadow), typeof(SubtitlesTextDecorationSwitcher));
        List<string> states = new List<string>();
        // Starting from both enabled, each release of S alternates shadow only and outline only,
        // so three releases give shadow, outline, shadow.
        for (int i = 0; i < 3; i++)
        {
            Input.keysUp.Add(KeyCode.S);
            Host.Step();
            states.Add(text.GetComponent<ToJShadow>().enabled + "/" + text.GetComponent<BetterOutline>().enabled);
        }
        Assert.Equal(new[] { "True/False", "False/True", "True/False" }, states);
    }

    [Fact]
    public void TheJournalTakesJaysOrNathansLook()
    {
        // The journal picks its look from the player object's name when activated: the animator
        // state and the colour of the text and buttons.
        KickStarter.player = Add<Player>("The Player (Jay)");
        JournalBackgroundSelector journal = Inactive<JournalBackgroundSelector>("Journal");
        journal.gameObject.AddComponent<Animator>();
        journal.JournalText = Label("JournalText").gameObject;
        journal.NextEntryButton = Obj("Next", typeof(Image));
        journal.PreviousEntryButton = Obj("Previous", typeof(Image));
        journal.ExitButton = Obj("Exit", typeof(Image));
        journal.JayColor = new Color(0f, 0f, 1f);
        journal.NathanColor = new Color(1f, 0f, 0f);
        journal.gameObject.SetActive(true);
        Assert.Equal("journal_jay", journal.GetComponent<Animator>().state);
        Assert.Equal(journal.JayColor, journal.ExitButton.GetComponent<Image>().color);
        journal.gameObject.SetActive(false);
        // Renaming the player while the journal is inactive makes the next activation pick the
        // other animator state and colour.
        KickStarter.player.name = "The Player (Nathan)";
        journal.gameObject.SetActive(true);
        Assert.Equal("journal_nathan", journal.GetComponent<Animator>().state);
        Assert.Equal(journal.NathanColor, journal.JournalText.GetComponent<Text>().color);
    }

    [Fact]
    public void TheJournalNotificationShowsTheJournalKey()
    {
        Text text = Label("Notification");
        text.text = "Press [keyinput][break]to open";
        text.gameObject.AddComponent<JournalNotificationMapInputKey>();
        // The label is stepped once before any key map exists; after InputManagerOverride maps
        // Journal to J at the same index, the next step turns [keyinput] into a green [J] and
        // [break] into a newline.
        Host.Step();
        InputManagerOverride keys = Add<InputManagerOverride>("InputManagerOverride");
        keys.inputNames = new[] { "Menu", "Journal" };
        keys.keys = new[] { "Escape", "J" };
        Host.Step();
        Assert.Equal("Press <color=green>[J]</color>\nto open", text.text);
    }

    [Fact]
    public void PlayerSpeedIsSetAndPutBack()
    {
        Player player = Add<Player>("Player");
        PlayerSpeedSelector selector = Add<PlayerSpeedSelector>("Speed");
        selector.thePlayer = player.gameObject;
        selector.walkSpeedScale = 0.5f;
        selector.runSpeedScale = 2f;
        // SetSpeed copies both scales onto the player; after RestoreSpeed the test expects both
        // back at 1.
        selector.gameObject.SendMessage("SetSpeed");
        Assert.Equal((0.5f, 2f), (player.walkSpeedScale, player.runSpeedScale));
        selector.gameObject.SendMessage("RestoreSpeed");
        Assert.Equal((1f, 1f), (player.walkSpeedScale, player.runSpeedScale));
    }

    [Fact]
    public void URLButtonOpensItsURL()
    {
        URLButton button = Add<URLButton>("Link");
        button.URL = "https://example.org/game";
        // OpenURL passes the field unchanged to Application, whose openedURL records it.
        button.OpenURL();
        Assert.Equal("https://example.org/game", Application.openedURL);
    }

    [Fact]
    public void VideoStartPlaysItsVideo()
    {
        GameObject video = Obj("Video", typeof(VideoPlayer), typeof(VideoStart));
        // Sent by method name like the other SendMessage calls, so VideoStart only needs a method
        // called StartVideo.
        video.SendMessage("StartVideo");
        Assert.True(video.GetComponent<VideoPlayer>().isPlaying);
    }

    [Fact]
    public void AClickRunsTheSkipCutsceneOnce()
    {
        YRotator rotator = WithActionLists(Add<YRotator>("Logo"));
        Host.Step();
        Input.keysHeld.Add("mouse 0");
        // Holding mouse 0 across three steps still runs the skip cutscene only once.
        Host.Step(3);
        Assert.Equal(1, rotator.skipCutscene.timesRun);
    }
}
