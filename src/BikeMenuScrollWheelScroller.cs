/*
 * Turns mouse-wheel motion into clicks on UpButton or DownButton, but only while
 * GlobalVariables.GetBooleanValue(38, true) returns true; a wheel at rest clicks neither.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;

public class BikeMenuScrollWheelScroller : MonoBehaviour {
	
	public GameObject UpButton;
	public GameObject DownButton;
	
	private void Update () {
		
		float mouseRate = Input.GetAxis("Mouse ScrollWheel");

		if (mouseRate > 0f && GlobalVariables.GetBooleanValue(38, true)) {
			UpButton.GetComponent<Button>().onClick.Invoke();
		} else if ( mouseRate < 0f && GlobalVariables.GetBooleanValue(38, true))
		{
			DownButton.GetComponent<Button>().onClick.Invoke();
		}	
	}
}
