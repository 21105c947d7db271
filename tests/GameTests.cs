/*
 * Drives the scenes Program registers through Engine frames and Program.Type, then checks screens,
 * stored PlayerPrefs and printed lines. Before each test the constructor resets the static
 * console, PlayerPrefs, car shown and scene table. Most tests start at the splash and type
 * buttons; the splash test steps frames by hand to check timings.
 */
using System;
using System.IO;
using RGSK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in and the game keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each feature through the example's scenes and the buttons that a user types.</summary>
public class GameTests {
	/// <summary>
	/// Holds everything printed during one test; several tests compare exact runs of printed lines.
	/// </summary>
	readonly StringWriter printed = new StringWriter();

	public GameTests() {
		Console.SetOut(printed);
		// DeleteAll also empties PlayerPrefs.txt, so coins or unlocked cars from earlier tests or
		// runs do not carry over.
		PlayerPrefs.DeleteAll();
		GameConstant.CarMaterial = 0;
		CarSelectionControllerScript.runnable = true;
		Program.Register();
	}

	static T Find<T>() where T : Component {
		return MonoBehaviour.FindObjectOfType<T>();
	}

	/// <summary>
	/// Runs whole frames until the clock reaches start plus seconds; at 0.02 s a frame, 1.1 s is
	/// about 55 frames.
	/// </summary>
	static void RunFor(float seconds) {
		for (float end = Time.time + seconds; Time.time < end;)
			Engine.Frame();
	}

	static string Load(string scene) {
		SceneManager.LoadScene(scene);
		Engine.RunWhileWaiting();
		return Program.Screen();
	}

	// Starts at the splash, as a user does, then types the buttons; returns the last screen.
	static string Type(params string[] names) {
		string screen = Load("Splash");
		foreach (var name in names) {
			screen = Program.Type(name);
			// A hidden or unknown button fails the test at once instead of on a later assertion.
			Assert.DoesNotContain("No button", screen);
		}
		return screen;
	}

	[Fact]
	public void SplashFillsTheLogoRequestsAdsAt1_2sAndLoadsTheMenu3sLater() {
		SceneManager.LoadScene("Splash");
		float start = Time.time;
		RunFor(1.1f);
		var logo = Find<SplashSceen>().Logo;
		Assert.InRange(logo.fillAmount, 0.8f, 0.85f);
		Assert.DoesNotContain("Ad:", printed.ToString());
		RunFor(0.15f);
		// By 1.25 s both ads have been requested, the banner first.
		Assert.Contains("Ad: banner banner created\nAd: interstitial interstitial_MM loaded", printed.ToString());
		RunFor(2.9f);
		Assert.Equal(1f, logo.fillAmount);
		Assert.Null(Find<PlayScript>());
		Engine.RunWhileWaiting();
		Assert.InRange(Time.time - start, 4.2f, 4.3f);
		Assert.Equal("Background\nMainMenu  [Play]  [Exit]  [RateUs]  [MoreApps]\n", Program.Screen());
	}

	[Fact]
	public void PlayAnimatesTheBackgroundBackShowsTheInterstitialAndSwapsPanels() {
		string screen = Type("Play");
		// Car 0 is shown first and is free, so there is no Lock or Previous and Select replaces
		// Buy.
		Assert.StartsWith("CarSelection  Coins: \"0\"  [Next]  [Select]", screen);
		Assert.DoesNotContain("MainMenu", screen);
		// The interstitial loaded during the splash is shown here, after the click sound and the
		// background running backwards from its end.
		Assert.Contains("Sound: btnclick\nBackground plays New Animation at speed -1 from 1s\nAd: interstitial interstitial_MM shown\nMusic: SS", printed.ToString());
	}

	[Fact]
	public void RateUsAndMoreAppsClickAndOpenTheirLinks() {
		Type("RateUs", "MoreApps", "Play", "CarRateUs", "CarMoreApps");
		string rate = "Sound: btnclick\nOpens market://details?id=com.DefaultCompany.CarGame";
		string more = "Sound: btnclick\nOpens market://search?q=pub:DefaultCompany";
		// Splitting on a text and subtracting one counts its occurrences: each link opens once
		// from the main menu and once from the car selection.
		Assert.Equal(2, printed.ToString().Split(rate).Length - 1);
		Assert.Equal(2, printed.ToString().Split(more).Length - 1);
	}

	[Fact]
	public void BrowsingShowsLockAndPriceAndHidesNextAndPreviousAtTheEnds() {
		// Marks car 2 as unlocked, so its row shows Select without a lock or price.
		PlayerPrefs.SetInt("Car2", 1);
		Type("Play");
		var cars = Find<CarSelectionControllerScript>();
		string[] shown = {
			"Lock: \"500\"  [Previous]  [Next]  [Buy]  [Back]",
			"[Previous]  [Next]  [Select]  [Back]",
			"Lock: \"1500\"  [Previous]  [Next]  [Buy]  [Back]",
			"Lock: \"2000\"  [Previous]  [Buy]  [Back]",
		};
		for (int car = 1; car <= 4; car++) {
			Assert.Contains("Coins: \"0\"  " + shown[car - 1], Program.Type("Next"));
			Assert.Same(cars.texture[car], cars.mat.mainTexture);
		}
		Assert.Contains("No button Next", Program.Type("Next"));
		for (int car = 3; car >= 1; car--)
			Assert.Contains("Coins: \"0\"  " + shown[car - 1].Replace("[Previous]  [Buy]", "[Previous]  [Next]  [Buy]"), Program.Type("Previous"));
		Assert.Contains("Coins: \"0\"  [Next]  [Select]  [Back]", Program.Type("Previous"));
		Assert.Same(cars.texture[0], cars.mat.mainTexture);
	}

	[Fact]
	public void BuyingTakesThePriceAndSavesElseTheCoinsAlertShowsUntilOk() {
		// 500 equals car 1's price, so the purchase leaves exactly 0 and stores Car1 as 1.
		PlayerPrefs.SetInt("Coins", 500);
		string screen = Type("Play", "Next", "Buy");
		Assert.StartsWith("CarSelection  Coins: \"0\"  [Previous]  [Next]  [Select]", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("Car1"));

		// 999 is one short of car 2's 1000, so the purchase fails and both alert panels show.
		PlayerPrefs.SetInt("Coins", 999);
		screen = Program.Type("Next") + Program.Type("Buy");
		Assert.Contains("Coins: \"999\"  Lock: \"1000\"  [Previous]  [Next]  [Buy]", screen);
		Assert.EndsWith("AlertBackground  [BackgroundOK]\nAlertCoins  Message: \"Not enough coins\"  [OK]\n", screen);
		Assert.Equal(999, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
		Assert.DoesNotContain("Alert", Program.Type("OK"));

		Program.Type("Buy");
		// BackgroundOK hides only the background alert; the coins alert stays.
		Assert.EndsWith("AlertCoins  Message: \"Not enough coins\"  [OK]\n", Program.Type("BackgroundOK"));
	}

	[Fact]
	public void TheGarageOpensOnlyWhileTheCarShownIsUnlocked() {
		Assert.Equal("Garage\n", Type("Play", "Select"));

		Type("Play", "Next");
		Assert.Contains("No button Select", Program.Type("Select"));
		Find<CarSelectionControllerScript>().OnGarageClick();
		Assert.StartsWith("CarSelection", Program.Screen());
		Assert.DoesNotContain("Garage", Program.Screen());
	}

	[Fact]
	public void BackReturnsToTheMainMenuWithItsMusic() {
		Assert.Equal("Background\nMainMenu  [Play]  [Exit]  [RateUs]  [MoreApps]\n", Type("Play", "Back"));
		// Back plays the MM music and runs the background animation forwards from 0 s.
		Assert.EndsWith("Music: MM\nBackground plays New Animation at speed 1 from 0s\n", printed.ToString());
	}

	[Fact]
	public void StartShowsTheModeSelectionInsteadOfTheCarSelection() {
		Assert.Equal("ModeSelection\n", Type("Play", "Start"));
	}

	[Fact]
	public void TheCoinsLabelShowsTheSavedBalance() {
		PlayerPrefs.SetInt("Coins", 750);
		Assert.StartsWith("CarSelection  Coins: \"750\"", Type("Play"));
	}

	[Fact]
	public void ExitShowsTheDialogCancelReloadsTheInterstitialYesQuits() {
		Assert.EndsWith("ExitDialog  [Yes]  [Cancel]\n", Type("Exit"));
		Assert.DoesNotContain("ExitDialog", Program.Type("Cancel"));
		Program.Type("Exit");
		Program.Type("Yes");
		// Printed order: the first Exit shows the interstitial, Cancel reloads it, the second Exit
		// shows it again, and Yes logs Quit before the application quits.
		Assert.EndsWith("Ad: interstitial interstitial_MM shown\nSound: btnclick\nAd: interstitial interstitial_MM loaded\n"
			+ "Sound: btnclick\nAd: interstitial interstitial_MM shown\nSound: btnclick\nLog: Quit\nApplication quits\n", printed.ToString());
	}

	[Fact]
	public void SoundsPlayTheClickOnceTheMusicAsTheClipAndOtherNamesNothing() {
		Load("CarMenu");
		var sounds = Find<SoundManagerScript>();
		foreach (var name in new[] { "BtnClick", "MM", "SS", "Other" })
			sounds.SoundToPlay(name);
		Assert.Equal("Sound: btnclick\nMusic: MM\nMusic: SS\n", printed.ToString());
		Assert.Same(sounds.SS, sounds.audiocomponent.clip);
	}

	[Fact]
	public void TheRaceCarGetsTheStoredStatsOfTheSelectedCarAndDefaultsElse() {
		// Car 2 has stored engine and top speed; brake and boost keep the defaults, and Car1Brake
		// belongs to another car.
		GameConstant.CarMaterial = 2;
		PlayerPrefs.SetInt("Car2Engine", 950);
		PlayerPrefs.SetInt("Car2TopSpeed", 210);
		PlayerPrefs.SetInt("Car1Brake", 1);
		Load("Race");
		var car = Find<Car_Controller>();
		Assert.Equal(new[] { 950f, 2000f, 210f, 1f }, new[] { car.engineTorque, car.brakeTorque, car.topSpeed, car.boost });
	}

	[Fact]
	public void TheTouchRigHidesItsChildrenAndMakesAnEventSystemOnlyWhenThereIsNone() {
		// The rig's children are hidden, so only its name shows, and an event system with an input
		// module now exists.
		Assert.Equal("MobileControlRig\n", Load("Race"));
		Assert.NotNull(Find<EventSystem>().GetComponent<StandaloneInputModule>());

		// This scene builds Race and then adds its own EventSystem before the first frame, so no
		// input module is added.
		SceneManager.scenes["RaceWithEventSystem"] = () => {
			SceneManager.scenes["Race"]();
			new GameObject("EventSystem").AddComponent<EventSystem>();
		};
		Load("RaceWithEventSystem");
		Assert.Null(Find<StandaloneInputModule>());
		Assert.Equal("MobileControlRig\n", Program.Screen());
	}
}
