/*
 * Retranslates the credits label every time this component is enabled, through TranslationTools.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsCanvasManager : MonoBehaviour
{
    public void OnEnable()
    {
        TranslateCredits();
    }

    public void TranslateCredits()
    {
        TranslationTools.TranslateLabel("CreditsText", "CreditsTextDialogueLine");
    }
}
