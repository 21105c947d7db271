using UnityEngine;
using UnityEngine.UI;

public class CoinsControllerScript : MonoBehaviour {

	public Text Coins;
	// Use this for initialization
	void Start (){
		// The balance is read once on Start and is not refreshed when coins change later.
		Coins.text = GameConstant.PlayerProperties.GetCoins ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
