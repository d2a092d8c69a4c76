/*
 * Tests for the chat, dating, credits and main menu components, each built on a fresh scene by the
 * base class helpers. Each label is a named Text object, and its text comes from a dialogue option
 * with the same name plus a "DialogueLine" suffix, so the expected text is the one passed to the
 * matching Line call. The translation test fills the runtime translation table, keyed by line ID
 * and language index, before it switches language.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Builds a chat handler with two inactive menus, each holding one label as its first child.
    /// Only sprites 0 and 3 are set, which are the two the avatar tests check.
    /// </summary>
    private ChatCanvasHandler Chat()
    {
        ChatCanvasHandler chat = Add<ChatCanvasHandler>("Chat");
        chat.DatingMenuCanvas = Obj("DatingMenuCanvas");
        chat.menu = Obj("ChatMenu");
        Label("DatingLogout", chat.DatingMenuCanvas);
        Label("PrintLabel", chat.menu);
        // Line ID 40 is the key the translation test gives this line. The Print line keeps the
        // default ID 0.
        Line("DatingLogoutDialogueLine", "Log out", 40);
        Line("DatingPrintDialogueLine", "Print");
        chat.DatingMenuCanvas.SetActive(false);
        chat.menu.SetActive(false);
        chat.avatarImage = Obj("Avatar", typeof(Image)).GetComponent<Image>();
        chat.avatar0 = new Sprite();
        chat.avatar3 = new Sprite();
        return chat;
    }

    /// <summary>
    /// Reads the Text on the first child, which is the one label Chat puts under each menu.
    /// </summary>
    private static string LabelText(GameObject parent) => parent.transform.GetChild(0).GetComponent<Text>().text;

    [Fact]
    public void TheChatAndDatingMenuShowHideAndTranslateTheirLabelsAndSetTheAvatar()
    {
        ChatCanvasHandler chat = Chat();
        chat.TurnOnDatingMenu();
        chat.gameObject.SendMessage("TurnOnChat");
        Assert.True(chat.DatingMenuCanvas.activeSelf && chat.menu.activeSelf);
        // Menu labels are expected to keep the line's case, while credits and main menu labels are
        // expected in upper case.
        Assert.Equal("Log out", LabelText(chat.DatingMenuCanvas));
        Assert.Equal("Print", LabelText(chat.menu));
        chat.TurnOffDatingMenu();
        chat.gameObject.SendMessage("TurnOffChat");
        Assert.False(chat.DatingMenuCanvas.activeSelf || chat.menu.activeSelf);
        chat.gameObject.SendMessage("SetAvatar", 3);
        Assert.Same(chat.avatar3, chat.avatarImage.sprite);
    }

    [Fact]
    public void AnAvatarNumberOutsideTheRangeShowsAvatar0()
    {
        ChatCanvasHandler chat = Chat();
        chat.gameObject.SendMessage("SetAvatar", 3);
        // Avatar 3 is shown first, so this checks that 16 replaces it with avatar0 rather than
        // leaving it in place.
        chat.gameObject.SendMessage("SetAvatar", 16);
        Assert.Same(chat.avatar0, chat.avatarImage.sprite);
    }

    [Fact]
    public void TheCreditsAreTranslatedWhenShown()
    {
        Text credits = Label("CreditsText");
        Line("CreditsTextDialogueLine", "Made by us");
        Inactive<CreditsCanvasManager>("Credits").gameObject.SetActive(true);
        Assert.Equal("MADE BY US", credits.text);
    }

    [Fact]
    public void TranslatedLinesAreUpperCasedUnlessFalseIsPassed()
    {
        ChatCanvasHandler chat = Chat();
        Text credits = Label("CreditsText");
        Line("CreditsTextDialogueLine", "Made by us", 41);
        // The key (40, 1) pairs the logout line's ID with language 1, which is selected next. The
        // label then shows "Esci" as given, while the credits show "FATTO DA NOI".
        KickStarter.runtimeLanguages.translations[(40, 1)] = "Esci";
        KickStarter.runtimeLanguages.translations[(41, 1)] = "Fatto da noi";
        Options.SetLanguage(1);
        chat.TurnOnDatingMenu();
        // The credits are added after the language switch, so they are expected to start out in
        // language 1.
        Add<CreditsCanvasManager>("Credits");
        Assert.Equal("Esci", LabelText(chat.DatingMenuCanvas));
        Assert.Equal("FATTO DA NOI", credits.text);
    }

    [Fact]
    public void TheFiveMainMenuLabelsAreTranslated()
    {
        string[] names = { "StartJourney", "LoadJourney", "Preferences", "Language", "Quit" };
        foreach (string name in names)
        {
            Label(name + "Label");
            Line(name + "DialogueLine", name + " line");
        }
        Add<MainMenuCanvasManager>("MainMenu").TranslateLabels();
        foreach (string name in names)
        {
            Assert.Equal((name + " line").ToUpper(), GameObject.Find(name + "Label").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void EachMainMenuEntryRunsItsActionList()
    {
        // Each ActionList field gets its own list, so each run count below belongs to one menu
        // entry.
        MainMenuController controller = WithActionLists(Add<MainMenuController>("MainMenu"));
        foreach (string entry in new[] { "StartGame", "LoadGame", "OpenPreferences", "OpenLanguage", "QuitGame" })
        {
            controller.gameObject.SendMessage(entry);
        }
        Assert.All(new[] { controller.startGameActionList, controller.loadGameActionList, controller.openPreferencesActionList,
            controller.openLanguagesActionList, controller.openConfirmQuitActionList }, list => Assert.Equal(1, list.timesRun));
    }
}
