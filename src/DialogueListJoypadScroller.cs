/*
 * With Direct movement, lets a joypad scroll a dialogue list. Holding the vertical axis fully up
 * on the first line's button, or fully down on the last, clicks the named scroll button.
 * isScrolling and scrollTime then limit repeats to one per waitForNextScrollTime.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using AC;

public class DialogueListJoypadScroller : MonoBehaviour
{
        
	public GameObject FirstDialogueLineButton;
	public GameObject LastDialogueLineButton;

	public string UpButton = string.Empty; 
	public string DownButton = string.Empty;

	public bool isScrolling;

	public float scrollTime;
	public float waitForNextScrollTime;


	public void Update()
	{

		if(KickStarter.settingsManager.movementMethod == MovementMethod.Direct) {
			// Releases the lock once the stick is not fully tilted or the wait has passed. For
			// example, a scroll at t=10 with a wait of 0.5 allows another at t=10.5 while held.
			if ((Input.GetAxis("Vertical") >= -0.99F && Input.GetAxis("Vertical") <= 0.99F) || Time.time >= (scrollTime + waitForNextScrollTime)) {

				isScrolling = false;
				scrollTime = 0;
			}

			GameObject button = EventSystem.current.currentSelectedGameObject;

			if (button != null) {
				// Matches by name, not by reference, and needs the axis at exactly 1 (-1 for
				// down), so a partial tilt never scrolls.
				if (!isScrolling && button.name == FirstDialogueLineButton.name && Input.GetAxis("Vertical") == 1) {
					Debug.Log("Scrollo SU");
					GameObject UpButtonGameObject = GameObject.Find(UpButton);

					if (UpButtonGameObject) {
						isScrolling = true;
						scrollTime = Time.time;
						UpButtonGameObject.GetComponent<Button>().onClick.Invoke();
					}

				} else if (!isScrolling && LastDialogueLineButton && button.name == LastDialogueLineButton.name && Input.GetAxis("Vertical") == -1) {
					Debug.Log("Scrollo GIU");
					GameObject DownButtonGameObject = GameObject.Find(DownButton);

					if (DownButtonGameObject) {
						isScrolling = true;
						scrollTime = Time.time;
						DownButtonGameObject.GetComponent<Button>().onClick.Invoke();
					}
				}
				
				
			}
		}


		
	}	


}
