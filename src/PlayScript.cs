/*
 * Main-menu button handlers, each playing a click sound first. The play button reverses the
 * background animation, waits one second, shows an interstitial, then swaps the main menu for the
 * car-selection panel and starts the "SS" music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayScript : MonoBehaviour {
	public GameObject CarSelection;
	public GameObject MainPanel;
	public GameObject Background;
	public GameObject SoundManager;

	public void CarSelectionPanel() {
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay("BtnClick");
		StartCoroutine(CarSelect());
	}
	IEnumerator CarSelect() {
		Animation animation = Background.GetComponent<Animation>();
		// A speed of -1 with the time set to the clip's length plays the clip backwards from its
		// last frame to its first.
		animation["New Animation"].speed = -1f;
		animation["New Animation"].time = animation["New Animation"].length;
		animation.Play("New Animation");
		// This delay gives the reversed animation time to play before the background is hidden.
		yield return new WaitForSeconds(1f);
		MoPubManager.Show_Interstitial(MoPubManager.interstitial_MM);
		Background.SetActive(false);
		MainPanel.SetActive(false);
		CarSelection.SetActive(true);
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay("SS");
	}
	public void RateUS() {
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay("BtnClick");
		ElleBexUtils.rateUsLink();
	}
	public void MoreApps() {
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay("BtnClick");
		ElleBexUtils.moreAppsLink();
	}
}
