/*
 * Each time the journal is enabled, styles it for the current player by object name. "The Player
 * (Jay)" gets the journal_jay animation and JayColor on the text and all three buttons.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;

public class JournalBackgroundSelector : MonoBehaviour {
	public GameObject JournalText;
	public Color NathanColor;
	public Color JayColor;
	public GameObject NextEntryButton;
	public GameObject PreviousEntryButton;
	public GameObject ExitButton;

	private void OnEnable() {

		string Player = KickStarter.player.gameObject.name;

		// Exact string match; any other player name, including a renamed Jay, falls to the Nathan
		// style.
		if (Player == "The Player (Jay)") {
			transform.GetComponent<Animator>().Play("journal_jay");
			JournalText.transform.GetComponent<Text>().color = JayColor;
			NextEntryButton.transform.GetComponent<Image>().color = JayColor;
			PreviousEntryButton.transform.GetComponent<Image>().color = JayColor;
			ExitButton.transform.GetComponent<Image>().color = JayColor;
		} else {
			transform.GetComponent<Animator>().Play("journal_nathan");
			JournalText.transform.GetComponent<Text>().color = NathanColor;
			NextEntryButton.transform.GetComponent<Image>().color = NathanColor;
			PreviousEntryButton.transform.GetComponent<Image>().color = NathanColor;
			ExitButton.transform.GetComponent<Image>().color = NathanColor;
		}
	}
}
