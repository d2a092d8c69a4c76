/*
 * Each frame, places this object at localPositionX/Y scaled by the ratio between the current
 * "InventoryBar" rect and the reference size of 319.853713 by 179.835495.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoInventoryButtonPosition : MonoBehaviour
{
    private float inventoryBarWidth = 319.853713F;
    private float inventoryBarHeight = 179.835495F;

    public float localPositionX = 111;
    public float localPositionY = 31.9F;

    private void Start()
    {
        setPosition();
    }

    private void Update()
    {
        setPosition();
    }


    private void setPosition()
    {
        GameObject inventoryBarG = GameObject.Find("InventoryBar");
        RectTransform inventoryHUDRectTransform = inventoryBarG.GetComponent<RectTransform>();

        // Example: a bar of 639.707426 by 359.67099, twice the reference size, gives a local
        // position of (222, 63.8).
        transform.localPosition = new Vector2(getNewCohordinateValue(inventoryBarWidth, inventoryHUDRectTransform.rect.width, localPositionX), getNewCohordinateValue(inventoryBarHeight, inventoryHUDRectTransform.rect.height, localPositionY));
    }

    private float getNewCohordinateValue(float oldDim, float newDim, float coord)
    {
        return (newDim*coord)/oldDim;
    }
}
