/*
 * In Awake, copies ghostElement's Text once onto this Text and, if enableColor is set, applies
 * selectedColor; later changes to the ghost are not followed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyTextFromGhostElement : MonoBehaviour {

	public GameObject ghostElement;
    public bool enableColor;
    public Color selectedColor;
    
    void Awake () {
        transform.GetComponent<Text>().text = ghostElement.transform.GetComponent<Text>().text;
	    
        if (enableColor) {
	        transform.GetComponent<Text>().color = selectedColor;
	    }
	   
	}

}
