/*
 * Quits the application as soon as this component starts; the editor ignores Application.Quit.
 */
using UnityEngine;

public class ExitToDesktop : MonoBehaviour
{

	void Start ()
	{
		Application.Quit ();
	}

}
