/*
 * Retranslates the five main menu labels by passing TranslationTools each label's name paired with
 * a dialogue line name; unlike the credits manager, it runs only when called, not on enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCanvasManager : MonoBehaviour
{

    public void TranslateLabels()
    {
        TranslationTools.TranslateLabel("StartJourneyLabel", "StartJourneyDialogueLine");
        TranslationTools.TranslateLabel("LoadJourneyLabel", "LoadJourneyDialogueLine");
        TranslationTools.TranslateLabel("PreferencesLabel", "PreferencesDialogueLine");
        TranslationTools.TranslateLabel("LanguageLabel", "LanguageDialogueLine");
        TranslationTools.TranslateLabel("QuitLabel", "QuitDialogueLine");
    }
}
