/*
 * Drives the quit dialog: the exit button plays a click, shows an interstitial ad and opens the
 * confirmation; Yes quits the application, while Cancel loads the interstitial again and closes
 * the dialog.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	public GameObject SoundManager;
	public GameObject AlertDialog;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ApplicationExit()
	{
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		MoPubManager.Show_Interstitial (MoPubManager.interstitial_MM);
		AlertDialog.SetActive (true);
	}

	public void OnYes()
	{
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		Debug.Log("Quit");
		Application.Quit ();
	}

	public void OnCancel()
	{
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		MoPubManager.Load_Interstitial (MoPubManager.interstitial_MM);
		AlertDialog.SetActive (false);
	}
}
