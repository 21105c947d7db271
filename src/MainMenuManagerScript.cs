using UnityEngine;

public class MainMenuManagerScript : MonoBehaviour {

	public GameObject SoundManager;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// RateUs and MoreApps need SoundManager to carry a SoundManagerScript, or the click sound
	/// throws before the link opens.
	/// </summary>
	public void RateUs()
	{
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		ElleBexUtils.rateUsLink();
	}
	public void MoreApps()
	{
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		ElleBexUtils.moreAppsLink();
	}
}
