/*
 * Button handler that plays the click sound, shows the mode-selection panel and hides the
 * car-selection panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScript : MonoBehaviour {
	public GameObject ModeSelection;
	public GameObject CarSelection;
	public GameObject SoundManager;

	void Start() {
	}

	// Update is called once per frame
	void Update() {

	}

	public void ModeSelectionPanel() {
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay("BtnClick");
		ModeSelection.SetActive(true);
		CarSelection.SetActive(false);
	}
}
