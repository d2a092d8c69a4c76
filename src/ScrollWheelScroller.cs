/*
 * On mouse-wheel movement, finds the up or down button by its configured name each frame and
 * invokes its click.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrollWheelScroller : MonoBehaviour 
{
	public string UpButton = string.Empty; 
	public string DownButton = string.Empty; 
	
	private void Update () 
	{
		
		float mouseRate = Input.GetAxis("Mouse ScrollWheel");

		if (mouseRate > 0f) {
			// If no object has that name, the scroll is ignored for this frame.
			GameObject UpButtonGameObject = GameObject.Find(UpButton);

			if (UpButtonGameObject) {
				UpButtonGameObject.GetComponent<Button>().onClick.Invoke();
			}
		} else if ( mouseRate < 0f)
		{
			GameObject DownButtonGameObject = GameObject.Find(DownButton);

			if (DownButtonGameObject) {
				DownButtonGameObject.GetComponent<Button>().onClick.Invoke();
			}
			
		}
		
	}

}
