using UnityEngine;

/// <summary>
/// The game's shared values: the car shown, the car prices, the coin balance and the stats of the
/// car shown. The balance and the stats are kept in PlayerPrefs.
/// </summary>
public static class GameConstant {
	// Index of the car shown, from 0; car 0 is always unlocked.
	public static int CarMaterial;
	public static int TotaMaterial = 5;

	public static class Tags {
		// Prices of cars 1 to 4.
		public static int[] carsprice = { 500, 1000, 1500, 2000 };
	}

	public static class PlayerProperties {
		public static int Coins;

		public static string GetCoins() {
			Coins = PlayerPrefs.GetInt("Coins");
			return Coins.ToString();
		}

		public static void SavePlayerProperties() {
			PlayerPrefs.SetInt("Coins", Coins);
		}

		public static void DefaultPlayerProperties() {
			PlayerCarProperties.EngineToruqe = 800;
			PlayerCarProperties.Brake = 2000;
			PlayerCarProperties.TopSpeed = 150;
			PlayerCarProperties.Boost = 1;
		}
	}

	public static class PlayerCarProperties {
		public static int EngineToruqe, Brake, TopSpeed, Boost;

		/// <summary>
		/// Reads the stats stored for car CarMaterial ("Car2Engine" and so on); a stat with none
		/// stored keeps its value.
		/// </summary>
		public static void GetCarProperites() {
			string car = "Car" + CarMaterial;
			EngineToruqe = PlayerPrefs.GetInt(car + "Engine", EngineToruqe);
			Brake = PlayerPrefs.GetInt(car + "Brake", Brake);
			TopSpeed = PlayerPrefs.GetInt(car + "TopSpeed", TopSpeed);
			Boost = PlayerPrefs.GetInt(car + "Boost", Boost);
		}
	}
}
