/*
 * Turns an integer into its spoken word by reading the speech line of a scene dialogue option
 * named after that number, translated into the current language. The first letter can optionally
 * be capitalised. Any failure along the way yields an empty string.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class MazeRiddleNumbers : MonoBehaviour
{
    void Start()
    {
    }

    public string GetNumberString(int number, bool ucFirst = false)
    {
        Debug.Log("Sto cercando la stringa " + number);

        string output = GetTextString(number);

        if (ucFirst)
        {
            output = UppercaseFirst(output);
        }

        return output;
    }

    private string UppercaseFirst(string s)
    {
        // Check for empty string.
        if (string.IsNullOrEmpty(s))
        {
            // For example, "seven" becomes "Seven", while null or empty input gives an empty
            // string.
            return string.Empty;
        }
        // Return char and concat substring.
        char[] a = s.ToCharArray();
        a[0] = char.ToUpper(a[0]);
        return new string(a);
    }

    private string GetTextString(int number)
    {
        // This method try to find the dialogue option object (representing a number in plain text to be spoken) by name
        // It then try to retrieve its text, check AC localization support
        try
        {
            // For 12, the object looked up is named IcelandRandomNumberDialogueOption (12);
            // GameObject.Find sees only active objects.
            string objName = "IcelandRandomNumberDialogueOption (" + number.ToString() + ")";

            GameObject dialOptionObj = GameObject.Find(objName);
            if (dialOptionObj == null)
                throw new Exception("[MazeRiddleNumber] Dialogue option obj " + objName + "not found");

            AC.DialogueOption dialOption = dialOptionObj.transform.GetComponent<AC.DialogueOption>();
            List<AC.Action> dialOptionActions = dialOption.GetActions();

            // An empty action list throws on [0] before this test runs, and a first action that is
            // not an ActionSpeech fails the cast; both are caught below and logged.
            if (dialOptionActions[0] == null)
                throw new Exception("[MazeRiddleNumber] Dialogue option obj " + objName + "is empty!");

            AC.ActionSpeech dialOptionSpeech = ((AC.ActionSpeech)dialOptionActions[0]);

            string dialogueLine_Original = dialOptionSpeech.GetTranslatableString(0);
            string dialogueLine_Translated = dialogueLine_Original;
            int lineId = dialOptionSpeech.lineID;

            int curLanguage = AC.Options.GetLanguage();

            // Language 0 is the original text, so a translation is looked up by the line's id only
            // for other languages.
            if (curLanguage > 0)
            {
                dialogueLine_Translated = AC.KickStarter.runtimeLanguages.GetTranslation(dialogueLine_Original, lineId, curLanguage);
            }

            return dialogueLine_Translated;
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            return string.Empty;
        }
    }


}
