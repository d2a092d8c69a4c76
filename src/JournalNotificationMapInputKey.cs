/*
 * Replaces "[keyinput]" in this Text with the green rich-text key bound to "Journal" by
 * InputManagerOverride, and "[break]" with a newline. It does nothing when that object is absent.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;

public class JournalNotificationMapInputKey : MonoBehaviour {

	public string theText;

	private void Start () {
		ReadInputKey();
	}

	void Update () {
		ReadInputKey();
	}

	public void ReadInputKey() {

		GameObject inputManager = GameObject.Find("InputManagerOverride");

		if (inputManager != null) {

			string key = inputManager.transform.GetComponent<InputManagerOverride>().GetKey("Journal");

			string tmpText = transform.GetComponent<Text>().text;

			// Writes back into the same Text, so once replaced the tokens are gone and later
			// frames change nothing.
			tmpText = tmpText.Replace("[keyinput]", "<color=green>["+key+"]</color>");
			tmpText = tmpText.Replace("[break]", "\n");

			theText = tmpText;

			transform.GetComponent<Text>().text = theText;
		}

	}

}
