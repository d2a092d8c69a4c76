using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
 
// Place on same object as Button, Toggle, Slider, InputField or any other object that inherits from Selectable. 
[RequireComponent(typeof(Selectable))]
public class HighlightFix : MonoBehaviour,IPointerEnterHandler,IDeselectHandler
{
public void OnPointerEnter(PointerEventData eventData)
{
// Hovering selects the object so mouse and navigation highlight the same element. This is skipped
// while a selection change is in progress.
if (!EventSystem.current.alreadySelecting)
    EventSystem.current.SetSelectedGameObject(this.gameObject);
}
 
public void OnDeselect(BaseEventData eventData)
{
// This clears the pointer-inside state so the highlight drops when selection moves elsewhere.
this.GetComponent<Selectable>().OnPointerExit(null);
}
}
