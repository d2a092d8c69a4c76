/*
 * Pressing O flips both the shadow and the outline component, so if they start in opposite states
 * they swap.
 */
using UnityEngine;
using AC;
using UnityEngine.UI;

public class TextDecorationSwitcher : MonoBehaviour
{
    private BetterOutline outlineComponent;
    private ToJShadow shadowComponent;

    void Start()
    {
        outlineComponent = GetComponent<BetterOutline>();
        shadowComponent = GetComponent<ToJShadow>();
    }
    
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.O))
        {
            shadowComponent.enabled = !shadowComponent.enabled;
            outlineComponent.enabled = !outlineComponent.enabled;
        }
    }
}
