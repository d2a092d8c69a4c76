/*
 * Pressing S steps decorationState and enables either the shadow or the outline, never both at
 * once.
 */
using UnityEngine;
using AC;
using UnityEngine.UI;

public class SubtitlesTextDecorationSwitcher : MonoBehaviour
{
    private BetterOutline outlineComponent;
    private ToJShadow shadowComponent;
    private int decorationState = 0;

    void Start()
    {
        outlineComponent = GetComponent<BetterOutline>();
        shadowComponent = GetComponent<ToJShadow>();
    }
    
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.S))
        {
            // The increment runs before the switch and state 2 resets to 0, so presses go 1, 2, 1,
            // 2 and alternate shadow-only with outline-only.
            decorationState += 1;
            switch (decorationState)
            {
                case 0:
                    shadowComponent.enabled = false;
                    outlineComponent.enabled = false;
                    break;
                case 1:
                    shadowComponent.enabled = true;
                    outlineComponent.enabled = false;
                    break;
                case 2:
                    shadowComponent.enabled = false;
                    outlineComponent.enabled = true;
                    decorationState = 0;
                    break;
            }
            
        }
    }
}
