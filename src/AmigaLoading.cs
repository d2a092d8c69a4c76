/*
 * Tints the attached SpriteRenderer with loadingColors[color]; color must be a valid index into
 * that array.
 */
using UnityEngine;

public class AmigaLoading : MonoBehaviour
{
    public Color[] loadingColors;

    public void SetColor(int color)
    {
        transform.GetComponent<SpriteRenderer>().color = loadingColors[color];
    }
}
