using System.Collections;
using AC;
using UnityEngine;

/// <summary>
/// Four-slot keypad; each key fills the next slot and the fourth key checks the code.
/// </summary>
public class RuneKeyboardDisplay : MonoBehaviour
{
    public GameObject[] slots;
    public int[] slotValues = new int[4];
    public int currentSlot;
    private Sprite[] charsetSprites;
    private Hashtable charset;

    public Cutscene WrongCombinationCutscene;
    public Cutscene CorrectCombinationCutscene;

    // Start is called before the first frame update
    void Start()
    {
        charsetSprites = Resources.LoadAll<Sprite>("runes");
        charset = new Hashtable();

        for (int i = 0; i < charsetSprites.Length; i++)
        {
            // Sprites are keyed by asset name, so names must be unique or Add throws.
            charset.Add(charsetSprites[i].name, charsetSprites[i]);
        }

        ResetKeys();
    }

    public void KeyPress()
    {
        // Local variable 0 is set by the key hotspot before this runs.
        int PressedKeyId = LocalVariables.GetIntegerValue(0);  // snag the variable via the hotspot interaction run script

        // A missing "runeN" sprite gives null and clears the slot picture.
        Sprite newKey = (Sprite)charset["rune" + PressedKeyId];
        slotValues[currentSlot] = PressedKeyId;        // store the clicked key id by slot

        // now pick the next free slot
        slots[currentSlot++].GetComponent<SpriteRenderer>().sprite = newKey;

        // if we reached the end of the slots
        if (currentSlot == 4)
        {
            // Wraps before checking, so the next press starts a new code whatever the result.
            currentSlot = 0;
            CheckCombination();
        }
    }

    public void CheckCombination()
    {
        // Local variables 1 to 4 hold the expected rune ids in slot order.
        if (
            slotValues[0] == LocalVariables.GetIntegerValue(1) &&
            slotValues[1] == LocalVariables.GetIntegerValue(2) &&
            slotValues[2] == LocalVariables.GetIntegerValue(3) &&
            slotValues[3] == LocalVariables.GetIntegerValue(4)
            )
        { CorrectCombinationCutscene.Interact(); }
        else
        { WrongCombinationCutscene.Interact();  }
    }

    public void ResetKeys()
    {
        // Assumes slots has no more than four entries, the size of slotValues.
        for (int i = 0; i < slots.Length; ++i)
        {
            slots[i].transform.GetComponent<SpriteRenderer>().sprite = (Sprite)charset["rune" + 0];
            slotValues[i] = 0;
        }
    }
}
