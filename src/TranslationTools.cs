using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills UI labels with dialogue lines, so that menus follow the language chosen in Adventure
/// Creator.
/// </summary>
public static class TranslationTools
{
    /// <summary>
    /// Writes into the Text of the active object labelName the line spoken by the first action of
    /// the dialogue option on the active object dialogueLineName, translated when the language is
    /// not the original one (0), and upper-cased unless upperCase is false.
    /// </summary>
    public static void TranslateLabel(string labelName, string dialogueLineName, bool upperCase = true)
    {
        AC.DialogueOption dialOption = GameObject.Find(dialogueLineName).transform.GetComponent<AC.DialogueOption>();
        AC.ActionSpeech dialOptionSpeech = (AC.ActionSpeech)dialOption.GetActions()[0];

        string line = dialOptionSpeech.GetTranslatableString(0);
        int curLanguage = AC.Options.GetLanguage();

        if (curLanguage > 0)
        {
            line = AC.KickStarter.runtimeLanguages.GetTranslation(line, dialOptionSpeech.lineID, curLanguage);
        }

        GameObject.Find(labelName).transform.GetComponent<Text>().text = upperCase ? line.ToUpper() : line;
    }
}
