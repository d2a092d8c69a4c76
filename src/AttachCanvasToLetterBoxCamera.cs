/*
 * Each frame, points this object's Canvas at a camera found by name: "Duplicated Camera" when it
 * exists and ignoreDuplicatedCamera is false, otherwise "Main Camera". If the chosen object is
 * missing or has no Camera, the canvas keeps its previous worldCamera.
 */
using UnityEngine;

public class AttachCanvasToLetterBoxCamera : MonoBehaviour {

	public bool ignoreDuplicatedCamera;

	private void Start () {
		attachToCamera();
	}

	private void Update () {	
		attachToCamera();
	}
	
	private void attachToCamera()
	{
		GameObject duplicatedCamera = GameObject.Find("Duplicated Camera");
		Canvas tempCanvas = transform.GetComponent<Canvas>();

		// Setting ignoreDuplicatedCamera makes the canvas use "Main Camera" even when a duplicated
		// camera exists.
		if ((duplicatedCamera && !ignoreDuplicatedCamera) ) {
			
			if (duplicatedCamera) {
				Camera playerCamera = (Camera)duplicatedCamera.transform.GetComponent("Camera");
				if (playerCamera) {
					tempCanvas.worldCamera = playerCamera;

				}

			}
	
		} else {
			
			GameObject mainCamera = GameObject.Find("Main Camera");

			if (mainCamera) {
				Camera playerCamera = (Camera)mainCamera.transform.GetComponent("Camera");
				if (playerCamera) {
					tempCanvas.worldCamera = playerCamera;
				}

			}

		}
	
	}
}
