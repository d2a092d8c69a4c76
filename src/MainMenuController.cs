/*
 * Maps five main-menu actions to AC ActionLists, each method calling Interact on its assigned
 * list. No list is checked for null first, so every one must be set in the inspector.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public AC.ActionList startGameActionList;
	public AC.ActionList loadGameActionList;
	public AC.ActionList openPreferencesActionList;
	public AC.ActionList openLanguagesActionList;
	public AC.ActionList openConfirmQuitActionList;
	
	private void StartGame()  {
			startGameActionList.Interact();
	}
	
	private void LoadGame()  {
			loadGameActionList.Interact();
	}
	
	private void OpenPreferences()  {
			openPreferencesActionList.Interact();
	}
	
	private void OpenLanguage()  {
			openLanguagesActionList.Interact();
	}

	private void QuitGame()  {
			openConfirmQuitActionList.Interact();
	}
}
