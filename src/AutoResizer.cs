/*
 * Each frame, sets this RectTransform's size to the preferred width and height of TextElement's
 * Text, both cached in Start, so the box tracks the text's length.
 */
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class AutoResizer : MonoBehaviour{
    private RectTransform rt;
    private Text txt;

    public GameObject TextElement;

    void Start() {
        rt = gameObject.GetComponent<RectTransform>();
        txt = TextElement.GetComponent<Text>();
    }

    void Update(){
        rt.sizeDelta = new Vector2( txt.preferredWidth, txt.preferredHeight);
    }
}
