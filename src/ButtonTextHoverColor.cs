/*
 * Colours a button's first child Text: highlight on pointer enter or select, and white or grey on
 * exit or deselect, depending on isAlreadyChosen. isMouseOver records hover state. While the
 * button is not hovered, FixedUpdate reapplies the chosen or normal colour, so a later change
 * through setChosen shows without any pointer event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonTextHoverColor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    private bool isMouseOver = new bool();
    public bool isAlreadyChosen = new bool();

    private byte r = 35;
    private byte g = 169;
    private byte b = 188;
    
    private byte rAlreadyChosen = 115;
    private byte gAlreadyChosen = 115;
    private byte bAlreadyChosen = 115;

    public void OnPointerEnter(PointerEventData eventData)
    {
        SetHighlightColour();
        
    }

    public void OnSelect(BaseEventData eventData)
    {
        SetHighlightColour();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        RestoreColour();
        Debug.Log("DESELECT");
    }


    public void OnPointerExit(PointerEventData eventData)
    {
        RestoreColour();
    }

    private void SetHighlightColour()
    {
        Text buttonText;
        buttonText = (Text) transform.GetChild(0).GetComponent("Text");
        buttonText.color = new Color32(r, g, b, 255);
        isMouseOver = true;

    }

    /// <summary>
    /// Clears the hover flag before recolouring so that FixedUpdate takes over colour upkeep again.
    /// </summary>
    private void RestoreColour()
    {
        Text buttonText;
        buttonText = (Text) transform.GetChild(0).GetComponent("Text");
        
        isMouseOver = false;
        
        if (!isAlreadyChosen)
        {
            buttonText.color = Color.white;
        }
        else
        {
            buttonText.color = new Color32(rAlreadyChosen,gAlreadyChosen, bAlreadyChosen, 255);
        }
    }

    public void setChosen(bool chosen)
    {
        isAlreadyChosen = chosen;
    }

    public bool getChosen()
    {
        return isAlreadyChosen;
    }

    public void setIsMouseOver(bool isMouseOver)
    {
        this.isMouseOver = isMouseOver;
    }
    
    /// <summary>
    /// Recolours from the argument rather than from isAlreadyChosen, so callers can preview a state
    /// without storing it.
    /// </summary>
    public void setTextColour(bool chosen)
    {
        Text buttonText;
        buttonText = (Text) transform.GetChild(0).GetComponent("Text");

        if (chosen)
        {
            buttonText.color = new Color32(rAlreadyChosen, gAlreadyChosen, bAlreadyChosen, 255);
        }
        else
        {
            buttonText.color = Color.white;
        }

    }

    /// <summary>
    /// Skipped while hovered, so that the highlight set in SetHighlightColour is not overwritten on
    /// the next physics step.
    /// </summary>
    public void FixedUpdate()
    {
        if (!isMouseOver)
        setTextColour(isAlreadyChosen);
    }
    
    
}
