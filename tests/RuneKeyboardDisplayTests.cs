/*
 * Tests the rune keypad. Each key value goes in through local integer 0 and a KeyPress message,
 * and the slot sprite names show the runes entered. The constructor sets local integers 1 to 4 to
 * 3, 4, 5 and 6, which is the combination the correct-code test enters.
 */
using System.Linq;
using AC;
using UnityEngine;
using Xunit;

public class RuneKeyboardDisplayTests : SceneTest
{
    private readonly RuneKeyboardDisplay keypad;

    public RuneKeyboardDisplayTests()
    {
        keypad = Add<RuneKeyboardDisplay>("RuneKeyboard");
        keypad.slots = Enumerable.Range(0, 4).Select(i => Obj("Slot" + i, typeof(SpriteRenderer))).ToArray();
        keypad.CorrectCombinationCutscene = Add<Cutscene>("Correct");
        keypad.WrongCombinationCutscene = Add<Cutscene>("Wrong");
        for (int i = 1; i <= 4; i++) LocalVariables.SetIntegerValue(i, i + 2);
        Host.Step();
    }

    /// <summary>
    /// Reads the sprite names only after all keys are pressed, so a call with no keys shows the
    /// starting slots.
    /// </summary>
    private string[] Enter(params int[] keys)
    {
        foreach (int key in keys)
        {
            LocalVariables.SetIntegerValue(0, key);
            keypad.gameObject.SendMessage("KeyPress");
        }
        return keypad.slots.Select(s => s.GetComponent<SpriteRenderer>().sprite.name).ToArray();
    }

    [Fact]
    public void TheRightCodeFillsTheSlotsAndRunsTheCorrectCutscene()
    {
        Assert.Equal(new[] { "rune0", "rune0", "rune0", "rune0" }, Enter());
        Assert.Equal(new[] { "rune3", "rune4", "rune5", "rune6" }, Enter(3, 4, 5, 6));
        Assert.True(keypad.CorrectCombinationCutscene.AreActionsRunning());
        Assert.False(keypad.WrongCombinationCutscene.AreActionsRunning());
    }

    [Fact]
    public void AWrongCodeRunsTheWrongCutsceneAndTheNextKeyStartsANewCode()
    {
        Enter(3, 4, 5, 7);
        Assert.Equal(1, keypad.WrongCombinationCutscene.timesRun);
        // After the wrong code, key 9 replaces only the first slot, and the other three still show
        // 4, 5 and 7.
        Assert.Equal(new[] { "rune9", "rune4", "rune5", "rune7" }, Enter(9));
    }
}
