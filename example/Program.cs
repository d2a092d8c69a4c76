// The start: plays the host's part for the rune keypad of a level, on the stand-ins. It builds the
// keypad's scene, runs a frame so that Start loads the runes, then enters a right and a wrong code
// the way the key hotspots do: the key id into local 0, then "KeyPress" by name.
using System;
using System.Linq;
using AC;
using UnityEngine;

GameObject[] slots = Enumerable.Range(0, 4).Select(i => new GameObject("Slot" + i, typeof(SpriteRenderer))).ToArray();
RuneKeyboardDisplay keypad = new GameObject("RuneKeyboard").AddComponent<RuneKeyboardDisplay>();
keypad.slots = slots;
keypad.CorrectCombinationCutscene = new GameObject("CorrectCombinationCutscene").AddComponent<Cutscene>();
keypad.WrongCombinationCutscene = new GameObject("WrongCombinationCutscene").AddComponent<Cutscene>();

int[] code = { 3, 1, 4, 1 };
for (int i = 0; i < code.Length; i++)
{
    LocalVariables.SetIntegerValue(i + 1, code[i]);
}

Host.Step();
Enter(code);
Enter(2, 7, 1, 8);

void Enter(params int[] keys)
{
    Console.WriteLine("Code " + string.Join(" ", keys));
    foreach (int key in keys)
    {
        LocalVariables.SetIntegerValue(0, key);
        keypad.gameObject.SendMessage("KeyPress");
    }
    Console.WriteLine("Slots: " + string.Join(" ", slots.Select(s => s.GetComponent<SpriteRenderer>().sprite.name)));
}
