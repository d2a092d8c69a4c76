/*
 * Drives the AC menu named DroneManual. The page number lives in global integer 89: 0 is the
 * cover, and 1 and 2 are the inner pages. Each page turn plays a book animation and a sound, then
 * shows or hides the navigation and read buttons by element name. Reaching page 2 sets global
 * boolean 110. Closing resets the page to 0, runs the DroneManualClose action list and restores
 * the opening button layout, which OnEnable also applies.
 */
using UnityEngine;
using AC;

public class DroneManualCanvas : MonoBehaviour {

    public GameObject droneBook;
    public GameObject nextButton;
    public GameObject prevButton;

    public GameObject leftPageButton;
    public GameObject rightPageButton;

    public GameObject[] SoundFX;
    
	
	//NOTE: CurrentPage index 0-> cover page, 1->left page, 2 right page

	public void CloseManual () {
       
		GlobalVariables.SetIntegerValue(89, 0);
		
		// The action list is loaded by name from a Resources folder on every close.
		ActionListAsset al = (ActionListAsset)Resources.Load("DroneManualClose");
		AdvGame.RunActionListAsset(al);

		ResetManualToInitialState();
		
	}

    /// <summary>
    /// The page is clamped at 2. All buttons are first hidden or reset, then the case for the new
    /// page turns the right ones back on.
    /// </summary>
    public void NextPage() {
        int currentPage = GlobalVariables.GetIntegerValue(89);
        if (currentPage < 2) {
            currentPage++;
        }
        GlobalVariables.SetIntegerValue(89, currentPage);

        Animator anim = droneBook.GetComponent<Animator>();

        ToggleMenuItemState("Next Page", false);
        ToggleMenuItemState("Prev Page", false);
        ToggleMenuItemState("Left Page Read", true);
        ToggleMenuItemState("Right Page Read", true);
        ToggleMenuItemState("Cover Page Read", false);

        switch(currentPage){
            case 1: 
                anim.Play("page_0_to_1");
                ToggleMenuItemState("Next Page", true);
                ToggleMenuItemState("Prev Page", true);
                PlaySoundFX(3);
                break;
               

            case 2: 
                anim.Play("page_1_to_2");
                ToggleMenuItemState("Next Page", false);
                ToggleMenuItemState("Prev Page", true);
                ToggleMenuItemState("Cover Page Read", false);
                PlaySoundFX(4);
                GlobalVariables.SetBooleanValue(110, true);
                break;
          
        }


    }

    /// <summary>
    /// Mirrors NextPage with a floor of 0. Page 1 restores both arrows and both read buttons; the
    /// cover hides Prev and shows Cover Page Read.
    /// </summary>
    public void PrevPage() {
        int currentPage = GlobalVariables.GetIntegerValue(89);
        if (currentPage > 0) {
            currentPage--;
        }
        GlobalVariables.SetIntegerValue(89, currentPage);

        Animator anim = droneBook.GetComponent<Animator>();

        ToggleMenuItemState("Next Page", false);
        ToggleMenuItemState("Prev Page", false);
        ToggleMenuItemState("Left Page Read", false);
        ToggleMenuItemState("Right Page Read", false);

        

        switch(currentPage){
            case 1: 
                anim.Play("page_2_to_1");
                ToggleMenuItemState("Next Page", true);
                ToggleMenuItemState("Prev Page", true);
                ToggleMenuItemState("Left Page Read", true);
                ToggleMenuItemState("Right Page Read", true);
                PlaySoundFX(3);
                break;
               

            case 0: 
                anim.Play("page_1_to_0");
                ToggleMenuItemState("Next Page", true);
                ToggleMenuItemState("Prev Page", false);
                ToggleMenuItemState("Cover Page Read", true);
                PlaySoundFX(2);
                break;

        }
    }

    /// <summary>
    /// Looks up the menu and the element on every call and does nothing if either is missing, so a
    /// renamed element silently stops responding.
    /// </summary>
    private void ToggleMenuItemState(string name, bool state){
        Menu menu = PlayerMenus.GetMenuWithName("DroneManual");
        if(menu != null){
            MenuElement element = menu.GetElementWithName(name);
            if(element != null)
                element.isVisible = state;
        }
    }

    public void ReadLeftPage() {
    }

    public void ReadRightPage() {
    }

    /// <summary>
    /// SoundFX indices used here are 1 on opening, 2 back to the cover, 3 for page 1 and 4 for page
    /// 2. Each of these objects must carry an AC Sound component.
    /// </summary>
    private void PlaySoundFX(int sfxID){
        Sound soundFX = SoundFX[sfxID].transform.GetComponent<Sound>();
        soundFX.Play();
        }
		
    public void DeactivateReadButtons(){
            ToggleMenuItemState("Left Page Read", false);
            ToggleMenuItemState("Right Page Read", false);
    }

    public void ActivateReadButtons(){
            ToggleMenuItemState("Left Page Read", true);
            ToggleMenuItemState("Right Page Read", true);
            ToggleMenuItemState("Cover Page Read", true);
    }
	
	/// <summary>
	/// Returns the buttons to the cover layout: Next visible, Prev hidden, the Cover Page element
	/// shown, and the left and right read buttons hidden.
	/// </summary>
	public void ResetManualToInitialState(){
		
		ToggleMenuItemState("Next Page", true);
        ToggleMenuItemState("Prev Page", false);
        ToggleMenuItemState("Cover Page", true);
		
		DeactivateReadButtons();
		
	}

    private void OnEnable() {
        PlaySoundFX(1);
		
		ResetManualToInitialState();
    }
}
