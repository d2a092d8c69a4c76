/*
 * Tests for scene props: the cleaning robot's moves and floor changes, joypad scrolling of the
 * dialogue list, random animator choice, the northern light strips and the submarine rope. Each
 * test builds its objects on a fresh scene and sets their fields directly. It then drives them
 * through messages or Host.Step and checks positions, counters and action list run counts.
 */
using System.Collections.Generic;
using System.Linq;
using AC;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SceneryTests : SceneTest
{
    /// <summary>
    /// Places three floor 0 markers at x 0, 1 and 2, so each has its own position. A maximum of 1
    /// move per floor means the second counted move is expected to change floor.
    /// </summary>
    private static CleaningRobotController Robot()
    {
        CleaningRobotController robot = WithActionLists(Add<CleaningRobotController>("Robot"));
        robot.floor0Markers = Enumerable.Range(0, 3).Select(i => Obj("Marker" + i)).ToArray();
        for (int i = 0; i < 3; i++) robot.floor0Markers[i].transform.position = new Vector3(i, 1f);
        robot.maxMovesPerFloor = new[] { 1, 1 };
        robot.RobotNextMoveMarker = Obj("NextMove");
        robot.gameObject.SendMessage("InitToRandomPoint");
        return robot;
    }

    [Fact]
    public void TheRobotStartsOnAFloor0MarkerAndMovesToAnother()
    {
        CleaningRobotController robot = Robot();
        GameObject start = robot.currentMarker;
        Assert.Contains(start, robot.floor0Markers);
        Assert.Equal(start.transform.position, robot.transform.position);
        robot.gameObject.SendMessage("MoveToNextMarker");
        Assert.NotSame(start, robot.currentMarker);
        Assert.Equal(robot.currentMarker.transform.position, robot.RobotNextMoveMarker.transform.position);
        Assert.Equal((1, 1), (robot.currentMoves, robot.moveCutscene.timesRun));
    }

    [Fact]
    public void TheHarpoonFlagCountsNoMoveAndTheMovePastTheMaximumChangesFloor()
    {
        CleaningRobotController robot = Robot();
        LocalVariables.SetBooleanValue(15, true);
        robot.gameObject.SendMessage("MoveToNextMarker");
        Assert.Equal(0, robot.currentMoves);
        Assert.True(LocalVariables.GetBooleanValue(16));
        Assert.Equal((0, 1), (robot.moveCutscene.timesRun, robot.moveFromFloor0To1Cutscene.timesRun));
        // Both flags are cleared, so the next two moves run without local boolean 15 set.
        LocalVariables.SetBooleanValue(15, false);
        LocalVariables.SetBooleanValue(16, false);
        // The first move counts, giving moveCutscene 1 run and currentMoves 1. The second goes
        // past the maximum of 1, runs the floor change cutscene a second time and brings
        // currentMoves back to 0.
        robot.gameObject.SendMessage("MoveToNextMarker");
        robot.gameObject.SendMessage("MoveToNextMarker");
        Assert.Equal(0, robot.currentMoves);
        Assert.Equal((1, 2), (robot.moveCutscene.timesRun, robot.moveFromFloor0To1Cutscene.timesRun));
    }

    /// <summary>
    /// Selects the first line, pushes the stick fully up and steps once, so the tests expect one Up
    /// click on return. The wait argument sets the lock time between clicks.
    /// </summary>
    private static DialogueListJoypadScroller Joypad(List<string> clicks, float wait)
    {
        KickStarter.settingsManager.movementMethod = MovementMethod.Direct;
        Add<EventSystem>("EventSystem");
        DialogueListJoypadScroller scroller = Add<DialogueListJoypadScroller>("DialogueList");
        scroller.FirstDialogueLineButton = Obj("First");
        scroller.LastDialogueLineButton = Obj("Last");
        scroller.UpButton = "Up";
        scroller.DownButton = "Down";
        scroller.waitForNextScrollTime = wait;
        Clickable("Up", clicks);
        Clickable("Down", clicks);
        EventSystem.current.SetSelectedGameObject(scroller.FirstDialogueLineButton);
        Input.axes["Vertical"] = 1f;
        Host.Step();
        return scroller;
    }

    [Fact]
    public void AFullStickOnTheFirstOrLastLineClicksUpOrDown()
    {
        List<string> clicks = new List<string>();
        DialogueListJoypadScroller scroller = Joypad(clicks, 0f);
        // With no wait, moving the selection to the last line and the stick to -1 is expected to
        // give a Down click on the next step.
        EventSystem.current.SetSelectedGameObject(scroller.LastDialogueLineButton);
        Input.axes["Vertical"] = -1f;
        Host.Step();
        Assert.Equal(new[] { "Up", "Down" }, clicks);
    }

    [Fact]
    public void TheWaitLockStopsASecondClickUntilTheWaitHasPassed()
    {
        List<string> clicks = new List<string>();
        Joypad(clicks, 0.5f);
        // The stick stays fully up on the first line. The 20 steps are expected to stay inside the
        // 0.5 wait, and a second Up click is expected only after 10 more.
        Host.Step(20);
        Assert.Single(clicks);
        Host.Step(10);
        Assert.Equal(2, clicks.Count);
    }

    [Fact]
    public void ANormieGetsAnotherAnimatorControllerThanTheLast()
    {
        NormieRandomizer normie = Obj("Normie", typeof(Animator)).AddComponent<NormieRandomizer>();
        // With three controllers, each call has two others to choose from. The index chosen is
        // read back from local integer 8.
        normie.animators = Enumerable.Range(0, 3).Select(_ => new RuntimeAnimatorController()).ToArray();
        for (int i = 0; i < 5; i++)
        {
            int last = LocalVariables.GetIntegerValue(8);
            normie.RandomizeNormie();
            Assert.NotEqual(last, LocalVariables.GetIntegerValue(8));
            Assert.Same(normie.animators[LocalVariables.GetIntegerValue(8)], normie.GetComponent<Animator>().runtimeAnimatorController);
        }
    }

    [Fact]
    public void TheNorthernLightIsBuiltOfOnePixelStripsThatWave()
    {
        NorthernLightWob light = Add<NorthernLightWob>("NorthernLight");
        light.transform.position = new Vector3(1f, 2f);
        light.tilePrefab = Host.Prefab("Strip", typeof(SpriteRenderer));
        light.linesNumber = 10;
        light.wobWidth = 2f;
        light.wobSpeed = 1f;
        Host.Step(5);
        light.ShowImage();
        GameObject[] strips = light.tokens;
        // Sprite names carry the strip index. Strip 7 is expected under the light, while strip 8
        // is left without a parent.
        Assert.Equal("ar_northern_light_7", strips[7].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Same(light.transform, strips[7].transform.parent);
        Assert.Null(strips[8].transform.parent);
        // Strip 9 is expected 0.09 below the light's y of 2, at 1.91. Strip 3's x is expected to
        // be 1 plus 0.02 times the sine of time plus its index, compared to 4 decimal places.
        Assert.Equal(2f - 0.09f, strips[9].transform.position.y, 4);
        Assert.Equal(1f + 0.02f * Mathf.Sin(Time.time + 3), strips[3].transform.position.x, 4);
    }

    [Fact]
    public void TheRopeIsAJointedChainFromBesideTheSubmarineToItsAnchorShadedByDepth()
    {
        // This object is not assigned to any rope field, yet the rope is expected to follow it
        // after each step.
        GameObject submarine = Obj("The Player (Submarine)");
        submarine.transform.position = new Vector3(1f, -2f);
        RopeController rope = Add<RopeController>("Rope");
        rope.NodePrefab = Host.Prefab("Node", typeof(Rigidbody2D), typeof(SpringJoint2D), typeof(DistanceJoint2D), typeof(FixedJoint2D), typeof(SpriteRenderer));
        rope.RopeStart = Obj("RopeStart", typeof(Rigidbody2D));
        rope.RopeAnchor = Obj("RopeAnchor", typeof(Rigidbody2D));
        rope.FadeStart = Obj("FadeStart");
        rope.FadeStart.transform.position = new Vector3(0f, -1f);
        (rope.NodesNumber, rope.XDistance, rope.GravityShift, rope.FadeStep) = (3, 0.5f, 0.25f, 0.5f);
        rope.ColorA = new Color(1f, 1f, 1f);
        Host.Step();
        Assert.Same(rope.RopeStart.GetComponent<Rigidbody2D>(), rope.nodes[0].GetComponent<FixedJoint2D>().connectedBody);
        Assert.Same(rope.nodes[0].GetComponent<Rigidbody2D>(), rope.nodes[1].GetComponent<SpringJoint2D>().connectedBody);
        Assert.Same(rope.RopeAnchor.GetComponent<Rigidbody2D>(), rope.nodes[2].GetComponent<FixedJoint2D>().connectedBody);
        Assert.Equal(0.75f, rope.nodes[2].GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), rope.nodes[1].GetComponent<SpriteRenderer>().color);
        // Moving the submarine to (3, -4) is expected to put RopeStart at x 3 + 0.5 = 3.5 and
        // RopeAnchor on the submarine itself after one step.
        submarine.transform.position = new Vector3(3f, -4f);
        Host.Step();
        Assert.Equal(new Vector2(3.5f, -4f), rope.RopeStart.GetComponent<Rigidbody2D>().position);
        Assert.Equal(new Vector2(3f, -4f), rope.RopeAnchor.GetComponent<Rigidbody2D>().position);
    }
}
