/*
 * Recolours the first child Text on hover. Entering uses the
 * rAlreadyChosen/gAlreadyChosen/bAlreadyChosen bytes. Exiting restores white, or the r/g/b colour
 * when isAlreadyChosen is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DialogueButtonTextHoverColor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler  
{
    public bool isAlreadyChosen = new bool();

    public byte r = 186;
    public byte g = 211;
    public byte b = 255;


    public byte rAlreadyChosen = 34;
    public byte gAlreadyChosen = 65;
    public byte bAlreadyChosen = 243;

    

    public void OnPointerEnter(PointerEventData eventData)
    {
        Text buttonText;
        buttonText = (Text) transform.GetChild(0).GetComponent("Text");
        buttonText.color = new Color32(rAlreadyChosen, gAlreadyChosen,bAlreadyChosen, 255);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Text buttonText;
        buttonText = (Text) transform.GetChild(0).GetComponent("Text");
        if (!isAlreadyChosen)
        {
            buttonText.color = Color.white;
        }
        else
        {
            buttonText.color = new Color32(r,g, b, 255);
        }

    }
    
}
