/*
 * Each frame, matches this RectTransform's size to the preferred size of the "SubtitlesLabel"
 * Text, which Start finds by name and which must exist then.
 */
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class AutoResizerSubtitles : MonoBehaviour{
    private RectTransform rt;
    private Text txt;

    void Start() {
        rt = gameObject.GetComponent<RectTransform>();
        txt = GameObject.Find("SubtitlesLabel").GetComponent<Text>();
    }

    void Update(){
        rt.sizeDelta = new Vector2( txt.preferredWidth, txt.preferredHeight);
    }
}
