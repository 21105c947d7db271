/*
 * Handles the back action from car selection: it shows the background panel and plays sounds, then
 * a coroutine swaps the panels once the panel animation has run.
 */
using UnityEngine;
using System.Collections;

public class BackScript : MonoBehaviour {

	public GameObject MainMenu;
	public GameObject CarSelection;
	public GameObject BackgroundPlayPanel;
	public GameObject SoundManager;

	public void  MainMenuPanel(){

		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");

	BackgroundPlayPanel.SetActive (true);
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("MM");
		StartCoroutine(CarSelect());
	}


	private IEnumerator CarSelect()
	{

		Animation anim = BackgroundPlayPanel.GetComponent<Animation>();
		anim["New Animation"].speed = 1f;
		
		// Setting speed to 1 and rewinding to zero replays the clip from its start on every press.
		anim["New Animation"].time = 0f;
		anim.Play ("New Animation");

		yield return new WaitForSeconds(1f);
		MainMenu.SetActive (true);
		CarSelection.SetActive (false);
	}
}
