/*
 * Shows and hides the chat menu and the dating menu canvas, and asks TranslationTools to translate
 * one label each time a menu is turned on. SetAvatar puts one of sixteen sprites on avatarImage,
 * chosen by index.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChatCanvasHandler : MonoBehaviour {

	public GameObject menu;
	
 	/// <summary>
 	/// Slots for indices 0 to 15 of SetAvatar.
 	/// </summary>
 	public Sprite avatar0;
 	public Sprite avatar1;
 	public Sprite avatar2;
 	public Sprite avatar3;
 	public Sprite avatar4;
 	public Sprite avatar5;
 	public Sprite avatar6;
 	public Sprite avatar7;
 	public Sprite avatar8;
 	public Sprite avatar9;
 	public Sprite avatar10;
 	public Sprite avatar11;
 	public Sprite avatar12;
 	public Sprite avatar13;
 	public Sprite avatar14;
 	public Sprite avatar15;
 	public Image avatarImage;
 	
 	public GameObject DatingMenuCanvas;
 
 	public void TurnOnDatingMenu() {
 		DatingMenuCanvas.SetActive(true);
 		TranslationTools.TranslateLabel("DatingLogout", "DatingLogoutDialogueLine", false);
 	}
 
 	public void TurnOffDatingMenu() {
 		DatingMenuCanvas.SetActive(false);
 	}
 
 	
 	private void TurnOnChat() {
		menu.SetActive (true);
		TranslationTools.TranslateLabel("PrintLabel", "DatingPrintDialogueLine", false);
	}
	
	private void TurnOffChat () {
		menu.SetActive (false);
	}
	
	private void SetAvatar(int avatarNumber) {
		// Any index outside 0 to 15 falls to the default branch and leaves this preset, so avatar0
		// is shown.
		Sprite newAvatar = avatar0;
		switch (avatarNumber) {
			case 0:
				newAvatar = avatar0;
			break;
			
			case 1:
				newAvatar = avatar1;
			break;
			case 2:
				newAvatar = avatar2;
			break;
			case 3:
				newAvatar = avatar3;
			break;
			case 4:
				newAvatar = avatar4;
			break;
			case 5:
				newAvatar = avatar5;
			break;
			case 6:
				newAvatar = avatar6;
			break;
			case 7:
				newAvatar = avatar7;
			break;
			case 8:
				newAvatar = avatar8;
			break;
			case 9:
				newAvatar = avatar9;
			break;
			case 10:
				newAvatar = avatar10;
			break;
			case 11:
				newAvatar = avatar11;
			break;
			case 12:
				newAvatar = avatar12;
			break;
			case 13:
				newAvatar = avatar13;
			break;
			case 14:
				newAvatar = avatar14;
			break;
			case 15:
				newAvatar = avatar15;
			break;
			default:
			break;
		}
		
		avatarImage.sprite = newAvatar;
		
	}
}
