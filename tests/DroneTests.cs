/*
 * Drives the drone puzzle through the shared scene test base: the jumper board through local and
 * global variables and its toggle, the manual canvas through a menu built in the test, and the
 * race controller through drones and markers created before the host is stepped. Each test writes
 * variables first, then calls the component, then reads variables and the timesRun counters of the
 * action lists attached by WithActionLists to see which cutscenes ran. The helpers keep a fixed
 * order: the manual's menu and fields exist before the canvas is activated, and the race is
 * arranged on the start line before it is started and stepped.
 */
using System.Linq;
using AC;
using UnityEngine;
using Xunit;

/// <summary>The drone puzzle: the jumper board, the manual and the race.</summary>
public class DroneTests : SceneTest
{
    /// <summary>
    /// A field initialiser gives each test a fresh board, since xUnit builds a new class instance
    /// per test; WithActionLists attaches the cutscenes whose timesRun the asserts count.
    /// </summary>
    private readonly DroneJumpers jumpers = WithActionLists(Add<DroneJumpers>("Jumpers"));

    /// <summary>Sets the board's flags (locals 0-12) and presses the switch of local 6 = jumper.</summary>
    private void Toggle(int jumper)
    {
        // Local 6 is written before ToggleSwitch because the switch acts on whatever jumper index
        // local 6 holds when it is called.
        LocalVariables.SetIntegerValue(6, jumper);
        jumpers.ToggleSwitch();
    }

    [Fact]
    public void TheBoardStoresTheMatchedDriveConfigurationAndJumpersMoveBetweenHandAndBoard()
    {
        // Flags 0, 1, 5, 8 and 9 set up a filled board; after InitSwitches both global 92 and
        // local 15 are expected to read 0.
        foreach (int flag in new[] { 0, 1, 5, 8, 9 }) LocalVariables.SetBooleanValue(flag, true);
        jumpers.InitSwitches();
        Assert.Equal((0, 0), (GlobalVariables.GetIntegerValue(92), LocalVariables.GetIntegerValue(15)));
        // One jumper in hand (global 90 = 1) lets the empty slot 2 take it when pressed.
        GlobalVariables.SetIntegerValue(90, 1);
        Toggle(2);
        Assert.True(LocalVariables.GetBooleanValue(2));
        // Placing moves global 90 from 1 to 0, sets local 13 to 1 and global 92 to -1, the value
        // that the race theory maps to willNotStartCutscene.
        Assert.Equal((0, 1, -1), (GlobalVariables.GetIntegerValue(90), LocalVariables.GetIntegerValue(13), GlobalVariables.GetIntegerValue(92)));
        Assert.Equal((1, 0, 1), (jumpers.playPlaceSoundCutscene.timesRun, jumpers.playRemoveSoundCutscene.timesRun, jumpers.initSwitches.timesRun));
        // Pressing the now filled slot removes the jumper: global 90 returns to 1, local 13 and
        // global 92 go back to 0, and the jumper goes back through the inventory cutscene.
        Toggle(2);
        Assert.Equal((1, 0, 0), (GlobalVariables.GetIntegerValue(90), LocalVariables.GetIntegerValue(13), GlobalVariables.GetIntegerValue(92)));
        Assert.Equal((1, 1), (jumpers.playRemoveSoundCutscene.timesRun, jumpers.addJumperToInventoryCutscene.timesRun));
    }

    [Fact]
    public void AnEmptySlotWithNoJumperInHandRunsNoMoreJumpersLeft()
    {
        // With no flags set and global 90 left at 0, both slots are empty and nothing is in hand,
        // so each press only runs noMoreJumpersLeft, leaving the flags false and InitSwitches
        // unrun.
        Toggle(3);
        Toggle(7);
        Assert.Equal(2, jumpers.noMoreJumpersLeft.timesRun);
        Assert.False(LocalVariables.GetBooleanValue(3) || LocalVariables.GetBooleanValue(7));
        Assert.Equal(0, jumpers.initSwitches.timesRun);
    }

    [Fact]
    public void ATriStateJumperCyclesEmptyABEmpty()
    {
        GlobalVariables.SetIntegerValue(90, 1);
        // Slot 8 is tri-state over flags 9 and 10: the first press places into A (9 true, hand 1
        // to 0), the second moves to B (10 true, hand still 0), the third empties it and returns
        // the jumper (hand 1), giving two place sounds, one remove sound and three InitSwitches
        // runs.
        string[] states = Enumerable.Range(0, 3).Select(_ =>
        {
            Toggle(8);
            return LocalVariables.GetBooleanValue(9) + "/" + LocalVariables.GetBooleanValue(10) + "/" + GlobalVariables.GetIntegerValue(90);
        }).ToArray();
        Assert.Equal(new[] { "True/False/0", "False/True/0", "False/False/1" }, states);
        Assert.Equal((2, 1, 3), (jumpers.playPlaceSoundCutscene.timesRun, jumpers.playRemoveSoundCutscene.timesRun, jumpers.initSwitches.timesRun));
    }

    [Fact]
    public void TheOverheatFlagRunsOnlyTheWarning()
    {
        // With global 111 set the press is blocked even though a jumper is in hand: only the
        // overheat warning runs and the flag stays false.
        GlobalVariables.SetBooleanValue(111, true);
        GlobalVariables.SetIntegerValue(90, 1);
        Toggle(2);
        Assert.Equal(1, jumpers.warnAboutOverheatCutscene.timesRun);
        Assert.False(LocalVariables.GetBooleanValue(2));
        Assert.Equal(0, jumpers.noMoreJumpersLeft.timesRun + jumpers.initSwitches.timesRun + jumpers.playPlaceSoundCutscene.timesRun);
    }

    private static DroneManualCanvas Manual()
    {
        // The menu is registered first and its six elements go into menus[0], so this assumes no
        // other menu was added earlier in the test; Visible then finds them by title.
        PlayerMenus.menus.Add(new Menu { title = "DroneManual" });
        foreach (string element in new[] { "Next Page", "Prev Page", "Left Page Read", "Right Page Read", "Cover Page Read", "Cover Page" })
        {
            PlayerMenus.menus[0].elements.Add(new MenuElement { title = element });
        }
        // Fields are filled on an inactive canvas and it is activated last, because activation
        // already plays sound 1 and shows Next Page, as the first asserts of the paging test
        // expect.
        DroneManualCanvas manual = Inactive<DroneManualCanvas>("DroneManualCanvas");
        manual.droneBook = Obj("DroneBook", typeof(Animator));
        // Five page sounds, indices 0 to 4; the tests expect 1 on opening, 3 when paging to page
        // 1, 4 on reaching the last page and 2 when paging back to the cover.
        manual.SoundFX = Enumerable.Range(0, 5).Select(i => Obj("Page sound " + i, typeof(Sound))).ToArray();
        manual.gameObject.SetActive(true);
        return manual;
    }

    private static bool Visible(string element) => PlayerMenus.GetMenuWithName("DroneManual").GetElementWithName(element).isVisible;

    private static bool Played(DroneManualCanvas manual, int sound) => manual.SoundFX[sound].GetComponent<Sound>().IsPlaying();

    [Fact]
    public void TheManualPagesWithItsButtonsSoundsAndCloses()
    {
        DroneManualCanvas manual = Manual();
        Assert.True(Played(manual, 1) && Visible("Next Page"));
        Assert.False(Visible("Prev Page") || Visible("Left Page Read"));
        manual.NextPage();
        Assert.Equal("page_0_to_1", manual.droneBook.GetComponent<Animator>().state);
        Assert.True(Played(manual, 3) && Visible("Next Page") && Visible("Prev Page") && Visible("Left Page Read"));
        manual.NextPage();
        // Page 2 is the last page: reaching it sets global 110 and hides Next Page while Prev Page
        // stays.
        Assert.True(Played(manual, 4) && GlobalVariables.GetBooleanValue(110) && Visible("Prev Page"));
        Assert.False(Visible("Next Page"));
        manual.PrevPage();
        manual.PrevPage();
        Assert.Equal("page_1_to_0", manual.droneBook.GetComponent<Animator>().state);
        Assert.True(Played(manual, 2) && Visible("Cover Page Read"));
        manual.NextPage();
        // The read buttons are toggled on page 1, where both were visible after the preceding
        // NextPage.
        manual.DeactivateReadButtons();
        Assert.False(Visible("Left Page Read") || Visible("Right Page Read"));
        manual.ActivateReadButtons();
        Assert.True(Visible("Left Page Read") && Visible("Right Page Read"));
        manual.CloseManual();
        // Closing puts global 89, the page index, back to 0 and hides the paging and read buttons.
        Assert.Equal(0, GlobalVariables.GetIntegerValue(89));
        // The close action list is loaded from Resources by name, so its timesRun counts the
        // single CloseManual call.
        Assert.Equal(1, ((ActionListAsset)Resources.Load("DroneManualClose")).timesRun);
        Assert.False(Visible("Prev Page") || Visible("Left Page Read"));
    }

    [Fact]
    public void PagingStopsAtTheLastAndTheFirstPage()
    {
        DroneManualCanvas manual = Manual();
        // Three presses from page 0 stop at page 2, so the third NextPage leaves the index
        // unchanged; three PrevPage presses likewise stop at 0.
        for (int i = 0; i < 3; i++) manual.NextPage();
        Assert.Equal(2, GlobalVariables.GetIntegerValue(89));
        Assert.True(Visible("Prev Page"));
        for (int i = 0; i < 3; i++) manual.PrevPage();
        Assert.Equal(0, GlobalVariables.GetIntegerValue(89));
        Assert.True(Visible("Next Page"));
    }

    private static DroneRaceController Race(int configuration, bool coolant)
    {
        // Configuration (global 92) and coolant (global 91) are written before the controller is
        // added; the four drones, player last, get start markers at y 0 to 3, and 120 steps at a
        // SpeedRefresh of 0.02 run before return so the checkpoint outcome is already decided.
        GlobalVariables.SetIntegerValue(92, configuration);
        GlobalVariables.SetBooleanValue(91, coolant);
        DroneRaceController race = WithActionLists(Add<DroneRaceController>("Race"));
        race.drones = new[] { "rival_a", "rival_b", "rival_c", "player_drone" }.Select(n => Obj(n, typeof(RacingDrone), typeof(SpriteRenderer))).ToArray();
        race.startMarkers = Enumerable.Range(0, 4).Select(i => Obj("Start" + i)).ToArray();
        for (int i = 0; i < 4; i++) race.startMarkers[i].transform.position = new Vector3(1f, i);
        race.checkpoint1 = Obj("Checkpoint");
        race.SpeedRefresh = 0.02f;
        race.ArrangeOnStartLine();
        race.StartRace();
        Host.Step(120);
        return race;
    }

    [Fact]
    public void TheOverclockedDroneWithCoolantWinsAndTheCityScrolls()
    {
        DroneRaceController race = Race(5, true);
        // Configuration 5 with coolant gives the player drone speed 10; the sorting orders 3 to 6
        // follow the drones' array order.
        Assert.Equal(10, GameObject.Find("player_drone").GetComponent<RacingDrone>().speed);
        Assert.Equal(Enumerable.Range(3, 4), race.drones.Select(d => d.GetComponent<SpriteRenderer>().sortingOrder));
        Assert.All(race.drones, d => Assert.Contains(d.transform.position.y, new[] { 0f, 1f, 2f, 3f }));
        Assert.Equal(1, race.correctOverclockCutscene.timesRun);
        // The checkpoint object is expected to be switched off once the correct outcome has run.
        Assert.False(race.checkpoint1.activeSelf);
        race.CityBg = Obj("City");
        race.CitySpeed = 0.1f;
        // The city background is set after the race and scrolled separately; twelve steps at
        // CitySpeed 0.1 are expected to leave it at x 0.03.
        race.StartScrollCity();
        Host.Step(12);
        Assert.Equal(0.03f, race.CityBg.transform.position.x, 4);
    }

    [Theory]
    [InlineData(-1, true, "willNotStartCutscene")]
    [InlineData(0, true, "notOverclockCutscene")]
    [InlineData(5, false, "overheatingCutscene")]
    public void EachConfigurationRunsItsOwnCutsceneOnceAtTheCheckpoint(int configuration, bool coolant, string cutscene)
    {
        DroneRaceController race = Race(configuration, coolant);
        Assert.Equal(1, GameObject.Find(cutscene).GetComponent<Cutscene>().timesRun);
        // Exactly one of the four outcome cutscenes runs per race; among these three cases only
        // configuration 0 leaves the player drone with a nonzero speed.
        Assert.Equal(1, race.willNotStartCutscene.timesRun + race.notOverclockCutscene.timesRun + race.overheatingCutscene.timesRun + race.correctOverclockCutscene.timesRun);
        Assert.Equal(configuration != 0, GameObject.Find("player_drone").GetComponent<RacingDrone>().speed == 0);
    }
}
