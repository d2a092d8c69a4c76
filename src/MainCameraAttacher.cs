/*
 * Declares empty Start, Update and DisableMe methods, so attaching it has no effect.
 */
using UnityEngine;

public class MainCameraAttacher : MonoBehaviour {

	private void Start () {

	}
	
	private void Update () {

	}
	
	private void DisableMe () {

	}
}
