/*
 * Each frame while playing, scales the GridLayoutGroup cells and shifts this object in proportion
 * to the panel's width. The reference is a bar width of 319.853713 at which a cell is 35 units.
 * The cell size and the correction both use the same proportion, so the shift grows as the panel
 * widens.
 */
using UnityEngine;
using UnityEngine.UI;


public class AutoGridResizer : MonoBehaviour {

	public GameObject panel;
	private float inventoryBarWidth = 319.853713F;
	private float cellX  = 35;


	public float posX  = 3.67F;
	public float posY = 1.33F;

	public float offsetCorrX = 1;
	public float offsetCorrY = 1;

	private void Start () {

	}


	private void Update () {
		if (Application.isPlaying) {
			RectTransform panelTransform   = panel.GetComponent<RectTransform>();
			GridLayoutGroup gridElement = transform.GetComponent<GridLayoutGroup>();
			RectTransform rectTransform = transform.GetComponent<RectTransform>();
	
			gridElement.cellSize = (Vector2.one * getNewCellSize(inventoryBarWidth, panelTransform.rect.width, cellX));
			// Example: a panel width of 639.707426 gives a cell size of 70 and a correction of 35
			// - 70 = -35. With both offsetCorr values at 1, the position becomes (3.67 - 35, 1.33
			// + 35) = (-31.33, 36.33).
			float newCorrection = cellX - getNewCohordinateValue(inventoryBarWidth, panelTransform.rect.width, cellX);

			rectTransform.localPosition = new Vector2(posX + (newCorrection * offsetCorrX ), posY - (newCorrection * offsetCorrY ));
		}
	}

	protected void OnRectTransformDimensionsChange()
	{
		//fires when rect dimensions change!
	}

	private float getNewCellSize(float larghezza,float newLarghezza, float cellx ){


		return  (newLarghezza * cellx) / larghezza;

	}
		
	private float getNewCohordinateValue(float oldDim, float newDim,float coord ){


		return (newDim * coord) / oldDim;

	}

}
