/*
 * Splash screen that fills the logo while a coroutine creates the banner, loads the interstitial
 * and opens "CarMenu" about 4.2 seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashSceen : MonoBehaviour {

	public Image Logo;
	public float speed = 0.75f;

	void Start() {
		StartCoroutine(GoToMainMenu());

	}

	// Update is called once per frame
	void Update() {
		if (Logo.fillAmount <= 1) {
			// At 0.75 per second the fill reaches 1 in about 1.33 s. Image clamps fillAmount at 1,
			// so this check keeps passing.
			Logo.fillAmount = Logo.fillAmount + speed * Time.deltaTime;
		}
	}

	IEnumerator GoToMainMenu() {
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds(1f);

		MoPubManager.CreateBanner(MoPubManager.bannerAdId);
		MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);

		yield return new WaitForSeconds(3f);



		SceneManager.LoadScene("CarMenu");
	}


}
