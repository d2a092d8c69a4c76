using UnityEngine;

/// <summary>
/// Pixel-perfect helpers. Sprites use Unity's default of 100 pixels per unit, so one pixel is 0.01
/// units of the world.
/// </summary>
public static class PixelTools
{
    public const float PIXEL_SIZE = 0.01f;

    /// <summary>
    /// Rounds x and y to whole pixels; z is kept.
    /// </summary>
    public static Vector3 SnapVector(Vector3 vector)
    {
        return new Vector3(Mathf.Round(vector.x / PIXEL_SIZE) * PIXEL_SIZE, Mathf.Round(vector.y / PIXEL_SIZE) * PIXEL_SIZE, vector.z);
    }
}
