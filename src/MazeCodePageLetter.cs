/*
 * Drives one symbol sprite. While isMoving is set, each frame either orbits it around the player
 * on an ellipse or walks it in a straight line to TargetDestination. The Shrink and Grow
 * coroutines scale it horizontally in fixed timed steps. MoveToPoint switches it from orbiting to
 * walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MazeCodePageLetter : MonoBehaviour
{
    public int symbolId;
    public float angleOffset;

    public float RotateSpeed = 5f;
    public float Radius = 2f;

    public Vector2 _centre;
    public float _angle;
    public float yCorr;
    public float yDistortion;

    public float a;
    public float b;

    public string letterSpriteName;
    public int colorId;

    public GameObject ThePlayer;
    public bool IsRotating;
    public bool isMoving;
    public float WalkSpeed;

    public Vector3 TargetDestination;

    public float ShrinkAmount;
    public float ShrinkSpeed;

    public float MarkerYOffset;

    private void Start()
    {
        _centre = transform.position;
        ThePlayer = GameObject.Find("Guy");
    }

    private void Update()
    {
        if (isMoving)
        {
            if (IsRotating)
            {
                Rotate();
            }
            else
            {
                MoveToDoor();
            }
        }
    }

    void Rotate()
    {
        // Update the position of the wrong letters (eg letters that can be clicked)
        _angle += RotateSpeed * Time.deltaTime;
       
        // Sine on x and cosine on y trace an ellipse with half-width a*Radius and half-height
        // b*Radius; with a = 1, b = 0.5 and Radius = 2 the letter swings 2 units sideways and 1
        // unit vertically.
        Vector2 offset = new Vector2(a * Mathf.Sin(_angle + angleOffset), b* Mathf.Cos(_angle + angleOffset)) * Radius;
        // The centre follows the player every frame and replaces the position cached in Start; the
        // final position is pixel-snapped.
        _centre = ThePlayer.transform.position;

        Vector2 initialOffset = _centre + offset;
        Vector3 letterPosition = new Vector3(initialOffset.x, initialOffset.y + yCorr, 0f);

        transform.position = PixelTools.SnapVector(letterPosition);
    }

    void MoveToDoor()
    {
        // Handle the movement after the interaction is done
        float step = WalkSpeed * Time.deltaTime;
        // MoveTowards never overshoots, so the letter stops exactly MarkerYOffset above the
        // target.
        Vector3 newPosition = Vector3.MoveTowards(transform.position, TargetDestination + (Vector3.up * MarkerYOffset), step);

        transform.position = newPosition;
    }

    public void MoveToPoint(Vector3 point)
    {
        IsRotating = false;
        isMoving = true;
        TargetDestination = point;
    }

    public IEnumerator Shrink()
    {
        // ShrinkAmount must be positive, or the loop never ends. From scale 1 with steps of 0.25,
        // the scale goes 0.75, 0.5, 0.25 and then stops.
        while (transform.localScale.x > ShrinkAmount)
        {
            transform.localScale -= new Vector3(ShrinkAmount, 0f, 0f);
            yield return new WaitForSeconds(ShrinkSpeed);
        }
    }

    public IEnumerator Grow()
    {
        // Stops once x exceeds 1, so it can overshoot by up to one step; only the x scale changes.
        while (transform.localScale.x <= 1f)
        {
            transform.localScale += new Vector3(ShrinkAmount, 0f, 0f);
            yield return new WaitForSeconds(ShrinkSpeed);
        }
    }
}
