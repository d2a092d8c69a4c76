/*
 * Lets the player skip by pressing the left mouse button, which runs skipCutscene once.
 */
using UnityEngine.UI;
using UnityEngine;

public class YRotator : MonoBehaviour
{
    public bool startZoom;
    public float increment;
    public float maxY = 0.8f;
    public float accelTreshold = 0.4f;

    public float maxLogoSize = 0.9f;
    public float logoGrowFactor = 0.000001f;

    public int animationState;
    public GameObject logo;

    public GameObject mainCamera;

    public AC.Cutscene outroCutscene;
    public AC.Cutscene skipCutscene;

    public AudioSource logoFx1;
    public AudioSource logoFx2;

    private int tickerFinalBuzz;
    private bool logoFx2Played;

    private bool disableClick;

    public void triggerYZoom()
    {
    }

    void Update()
    {
        // GetKey is true on every frame the button is held, so disableClick latches after the
        // first press to keep the cutscene from restarting; it is never cleared in this class.
        if (Input.GetKey("mouse 0") && !disableClick)
        {
            disableClick = true;
            skipCutscene.Interact();
        }
    }
}
