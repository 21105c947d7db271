/*
 * Plays named sounds on one AudioSource: "BtnClick" as a one-shot over whatever is playing, and
 * "MM" or "SS" by replacing the looping clip.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

	public AudioSource audiocomponent;
	public AudioClip MM, btnclick, SS;
	void Start() {
		audiocomponent = GetComponent<AudioSource>();
	}

	void Update() {

	}

	/// <summary>
	/// Any other name matches no case and plays nothing.
	/// </summary>
	public void SoundToPlay(string sound) {
		switch (sound) {
			case "BtnClick":
				audiocomponent.PlayOneShot(btnclick);
				break;

			case "MM":
				audiocomponent.clip = MM;
				audiocomponent.Play();
				break;

			case "SS":
				audiocomponent.clip = SS;
				audiocomponent.Play();
				break;
		}
	}
}
