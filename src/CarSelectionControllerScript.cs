/*
 * Runs the car selection screen, where Next and Previous step a shared static index,
 * GameConstant.CarMaterial, through car textures applied to one material. For each index a
 * PlayerPrefs key from Car1 to Car4 decides whether the car is locked, and index 0 is always
 * treated as unlocked. A locked car shows Lock, Buy and its price, records its number in
 * selectedcar and clears the static runnable flag. onBuy then spends coins on the recorded car,
 * saves the unlock and refreshes the coin label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionControllerScript : MonoBehaviour {

	public Text Coins;
	public GameObject Next;
	public GameObject Previous;
	/// <summary>
	/// Static, so the lock state of the car last shown is shared across instances; OnGarageClick
	/// only opens the garage while it is true.
	/// </summary>
	public static bool runnable = true;
	public GameObject GaragePanel;
	public GameObject CarSelection;
	public GameObject SoundManager;
	public Texture[] texture;
	public Material mat;
	public GameObject Lock;
	public GameObject Buy;
	public GameObject alertbackground;
	public Text CarPrice;
	/// <summary>
	/// Only set when a locked car is shown, so it holds the last locked car viewed; onBuy buys that
	/// car, and while it is still 0 no purchase case matches.
	/// </summary>
	public int selectedcar;
	public GameObject AlertCoins;
	public GameObject Select;
	// Use this for initialization

	void Start () {
		Buy.SetActive (false);
		Debug.Log (GameConstant.CarMaterial);
		Previous.SetActive (false);
		GameConstant.PlayerCarProperties.GetCarProperites ();
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("SS");
	}


	public void OnNext()
	{
		GameConstant.CarMaterial++;

		// A stored 0 in CarN means locked, and car N's price sits at carsprice[N - 1], e.g. car 3
		// reads carsprice[2]. Indexes above 4 match no case and keep the previous lock state.
		switch (GameConstant.CarMaterial) {
		case 0:CarISUNLOCKED();
						break;
		case 1:if(PlayerPrefs.GetInt ("Car1")==0)
					{	
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[0].ToString();
						selectedcar=1;
			        }
					else
					{
						CarISUNLOCKED();
					}
				break;
		case 2:if(PlayerPrefs.GetInt ("Car2")==0)
					{	
						selectedcar=2;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[1].ToString();
					}
					else
					{
						CarISUNLOCKED();
					}
				break;
		case 3:if(PlayerPrefs.GetInt ("Car3")==0)
					{	
						selectedcar=3;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[2].ToString();
					}
					else
					{
						CarISUNLOCKED();
					}
				break;
		case 4:if(PlayerPrefs.GetInt ("Car4")==0)
					{
						selectedcar=4;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[3].ToString();
					}
				else
					{
						CarISUNLOCKED();
					}
						break;
		}
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		// The texture array is indexed by the same counter, so it needs an entry for every
		// reachable index.
		mat.mainTexture = texture [GameConstant.CarMaterial];

		// Hides Next on the last index: with TotaMaterial 5, reaching index 4 gives 5 - 4 = 1.
		if (GameConstant.TotaMaterial - GameConstant.CarMaterial == 1)
		 {
			Debug.Log("here");
			Next.SetActive (false);
		}
		if (!Previous.activeInHierarchy && GameConstant.CarMaterial>0) {
			Previous.SetActive(true);
		}


	}

	/// <summary>
	/// Clearing runnable is what blocks OnGarageClick for a locked car; CarISUNLOCKED sets it
	/// again.
	/// </summary>
	public void CarISLOCKED()
		{
		Lock.SetActive (true);
		Buy.SetActive (true);
		runnable = false;
		Select.SetActive (false);
		}

	public void CarISUNLOCKED(){
		runnable = true;
		Buy.SetActive (false);
		Select.SetActive (true);
		Lock.SetActive (false);
		}

	public void OnPrevious()
	{
		GameConstant.CarMaterial--;

		switch (GameConstant.CarMaterial) {
		case 0:CarISUNLOCKED();
						break;
		case 1:if(PlayerPrefs.GetInt ("Car1")==0)
					{	
						selectedcar=1;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[0].ToString();
					}
					else
					{
						CarISUNLOCKED();
					}
				break;
		case 2:if(PlayerPrefs.GetInt ("Car2")==0)
					{	
						selectedcar=2;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[1].ToString();
					}
					else
					{
						CarISUNLOCKED();
					}
				break;
		case 3:if(PlayerPrefs.GetInt ("Car3")==0)
					{	
						selectedcar=3;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[2].ToString();
					}
				else
					{
						CarISUNLOCKED();
					}
				break;
		case 4:if(PlayerPrefs.GetInt ("Car4")==0)
					{	
						selectedcar=4;
						CarISLOCKED();
						CarPrice.text=GameConstant.Tags.carsprice[3].ToString();
					}
				else
					{
						CarISUNLOCKED();
					}
						break;
		}
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		mat.mainTexture = texture [GameConstant.CarMaterial];
		// Previous hides at index 0, and Next comes back once at least two entries lie ahead, e.g.
		// TotaMaterial 5 and index 3 give 5 - 3 = 2.
		if ( GameConstant.CarMaterial==0) {
			Previous.SetActive(false);
		}
		if (GameConstant.TotaMaterial - GameConstant.CarMaterial > 1)
		{
			Next.SetActive (true);
		}

	}

	public void OnGarageClick()
	{
		Debug.Log (runnable);
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		if (runnable) {
			CarSelection.SetActive (false);
			GaragePanel.SetActive (true);
				}
		
	}

	public void OnAlertOkay()
	{
		alertbackground.SetActive (false);
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
	}

	public void onBuy()
	{
		SoundManager.GetComponent<SoundManagerScript>().SoundToPlay ("BtnClick");
		// GetCoins is called before the price check reads Coins, and again at the end, where its
		// returned text updates the label whether or not anything was bought.
		GameConstant.PlayerProperties.GetCoins ();
		switch (selectedcar) {
		case 1:
			
			// A purchase needs a price no greater than the balance: price 500 with 500 coins
			// succeeds and leaves 0. Setting CarN to 1 is what OnNext and OnPrevious later read to
			// show the car unlocked.
			if(GameConstant.Tags.carsprice[0]<=GameConstant.PlayerProperties.Coins)
				{
					GameConstant.PlayerProperties.Coins-=GameConstant.Tags.carsprice[0];
					PlayerPrefs.SetInt ("Car1",1);
					CarISUNLOCKED();
					CarPrice.text=string.Empty;
					GameConstant.PlayerProperties.SavePlayerProperties();
				}
			else
				{
					// With too few coins the coin alert opens over the dim background;
					// OnAlertErrorOkay closes both.
					AlertCoins.SetActive(true);
					alertbackground.SetActive(true);
				}
				break;
		case 2:
						
			if(GameConstant.Tags.carsprice[1]<=GameConstant.PlayerProperties.Coins)
				{
					GameConstant.PlayerProperties.Coins-=GameConstant.Tags.carsprice[1];
					PlayerPrefs.SetInt ("Car2",1);
					CarISUNLOCKED();
					GameConstant.PlayerProperties.SavePlayerProperties();
					CarPrice.text=string.Empty;
				}
			else
				{
					AlertCoins.SetActive(true);
					alertbackground.SetActive(true);
				}
				break;
				
		case 3:
			
			if(GameConstant.Tags.carsprice[2]<=GameConstant.PlayerProperties.Coins)
				{
					GameConstant.PlayerProperties.Coins-=GameConstant.Tags.carsprice[2];
					PlayerPrefs.SetInt ("Car3",1);
					CarISUNLOCKED();
					GameConstant.PlayerProperties.SavePlayerProperties();
					CarPrice.text=string.Empty;
				}
			else
				{
					AlertCoins.SetActive(true);
					alertbackground.SetActive(true);
				}
				break;
				
		case 4:
			
			if(GameConstant.Tags.carsprice[3]<=GameConstant.PlayerProperties.Coins)
				{
					GameConstant.PlayerProperties.Coins-=GameConstant.Tags.carsprice[3];
						PlayerPrefs.SetInt ("Car4",1);
						GameConstant.PlayerProperties.SavePlayerProperties();
					CarPrice.text=string.Empty;
					CarISUNLOCKED();

				}
			else
				{
					AlertCoins.SetActive(true);
					alertbackground.SetActive(true);
				}
				break;
				
		}
		Coins.text = 
			GameConstant.PlayerProperties.GetCoins ();
		
		
	}

	public void OnAlertErrorOkay()
	{
		AlertCoins.SetActive (false);
		alertbackground.SetActive (false);
	}


}
