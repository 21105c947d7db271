// The start: does Unity's part for the scripts in src/. It builds each scene in code as the
// editor would wire it, runs the frames, clicks the buttons typed on standard input and prints
// what is on screen. It holds no game logic of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Its static fields outlive scene loads: each registered scene first empties panels and buttons,
/// then its builder fills them again.
/// </summary>
public static class Program {
	// Each button by name, with what its OnClick calls.
	static Dictionary<string, (GameObject button, Action onClick)> buttons = new Dictionary<string, (GameObject, Action)>();
	/// <summary>
	/// Every panel of the current scene in creation order; Screen prints the shown ones in this
	/// order, one line each.
	/// </summary>
	static List<GameObject> panels = new List<GameObject>();
	/// <summary>
	/// Set by Application.quitting; it ends the input loop and keeps the screen of the click that
	/// quit from being printed.
	/// </summary>
	static bool quit;

	public static void Main(string[] args) {
		// Scenes must be registered before the first frame, since Engine.Frame looks the name up
		// in SceneManager.scenes and an unknown name throws KeyNotFoundException.
		Register();
		Application.quitting += () => quit = true;
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "Splash");
		// Runs until no coroutine waits and no load is pending, so a scene that loads another
		// after a wait is printed only after that load.
		Engine.RunWhileWaiting();
		Console.Write(Screen());
		// Stops at end of input, where ReadLine returns null, or once the game has quit.
		for (string line; !quit && (line = Console.ReadLine()) != null;) {
			// Names are trimmed but matched case-sensitively, so " Play " clicks Play while "play"
			// is refused.
			string shown = Type(line.Trim());
			if (!quit)
				Console.Write(shown);
		}
	}

	public static void Register() {
		SceneManager.scenes["Splash"] = Scene(Splash);
		SceneManager.scenes["CarMenu"] = Scene(CarMenu);
		SceneManager.scenes["Race"] = Scene(Race);
	}

	/// <summary>Clicks a shown button, runs the frames until its waits are over and returns the screen.</summary>
	public static string Type(string name) {
		// Refuses a name no scene built and one whose object or parent panel is hidden, such as
		// Yes while ExitDialog is not shown.
		if (!buttons.TryGetValue(name, out var b) || !b.button.activeInHierarchy)
			return "No button " + name + " on screen\n";
		// The handler runs outside any frame; a coroutine it starts runs to its first yield at
		// once and continues in the frames run next.
		b.onClick();
		Engine.RunWhileWaiting();
		return Screen();
	}

	/// <summary>Each shown panel with its shown buttons, in brackets, and its labels' texts.</summary>
	public static string Screen() {
		var screen = new StringBuilder();
		foreach (var panel in panels.Where(p => p.activeInHierarchy)) {
			screen.Append(panel.name);
			// Only direct children, in the order they were parented: one with a Text prints as
			// Coins: "750", any other as [Play].
			foreach (Transform child in panel.transform)
				if (child.gameObject.activeInHierarchy)
					screen.Append(child.gameObject.GetComponent<Text>() is Text label ? $"  {child.gameObject.name}: \"{label.text}\"" : $"  [{child.gameObject.name}]");
			screen.AppendLine();
		}
		return screen.ToString();
	}

	/// <summary>
	/// Engine.Frame has already dropped the old objects before calling this; clearing here drops
	/// the old panels and buttons so Type cannot click them.
	/// </summary>
	static Action Scene(Action build) {
		return () => {
			panels.Clear();
			buttons.Clear();
			build();
		};
	}

	/// <summary>
	/// Parenting makes the child's activeInHierarchy follow its panel, so hiding a panel hides its
	/// buttons and labels from Type and Screen.
	/// </summary>
	static GameObject Child(GameObject parent, string name) {
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	static GameObject Panel(string name, bool shown) {
		var panel = new GameObject(name);
		panel.SetActive(shown);
		panels.Add(panel);
		return panel;
	}

	/// <summary>
	/// Buttons are keyed by name alone, so a later button with the same name replaces the earlier;
	/// the car selection's copies are named CarRateUs and CarMoreApps.
	/// </summary>
	static GameObject Button(GameObject panel, string name, Action onClick) {
		var button = Child(panel, name);
		buttons[name] = (button, onClick);
		return button;
	}

	static Text Label(GameObject panel, string name, string text) {
		var label = Child(panel, name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Neither object is a panel, so Screen shows nothing while the splash runs.
	/// </summary>
	static void Splash() {
		var logo = new GameObject("Logo").AddComponent<Image>();
		logo.fillAmount = 0f;
		new GameObject("Splash").AddComponent<SplashSceen>().Logo = logo;
	}

	/// <summary>
	/// Engine.Frame calls OnEnable, Start and Update in object creation order, then component
	/// order, so the sound manager gets each call before the menus.
	/// </summary>
	static void CarMenu() {
		var soundManager = new GameObject("SoundManager");
		soundManager.AddComponent<AudioSource>();
		var sounds = soundManager.AddComponent<SoundManagerScript>();
		sounds.MM = new AudioClip { name = "MM" };
		sounds.btnclick = new AudioClip { name = "btnclick" };
		sounds.SS = new AudioClip { name = "SS" };

		var background = Panel("Background", true);
		background.AddComponent<Animation>().AddClip(new AnimationClip(), "New Animation");
		var mainMenu = Panel("MainMenu", true);
		var carSelection = Panel("CarSelection", false);
		var garage = Panel("Garage", false);
		var modeSelection = Panel("ModeSelection", false);
		var exitDialog = Panel("ExitDialog", false);
		var alertBackground = Panel("AlertBackground", false);
		var alertCoins = Panel("AlertCoins", false);

		// These scripts sit on the MainMenu panel, so they get Start and Update only while it is
		// shown.
		var play = mainMenu.AddComponent<PlayScript>();
		play.CarSelection = carSelection;
		play.MainPanel = mainMenu;
		play.Background = background;
		play.SoundManager = soundManager;
		var menu = mainMenu.AddComponent<MainMenuManagerScript>();
		menu.SoundManager = soundManager;
		var exit = mainMenu.AddComponent<Exit>();
		exit.SoundManager = soundManager;
		exit.AlertDialog = exitDialog;
		Button(mainMenu, "Play", play.CarSelectionPanel);
		Button(mainMenu, "Exit", exit.ApplicationExit);
		Button(mainMenu, "RateUs", menu.RateUs);
		Button(mainMenu, "MoreApps", menu.MoreApps);
		Button(exitDialog, "Yes", exit.OnYes);
		Button(exitDialog, "Cancel", exit.OnCancel);

		var cars = carSelection.AddComponent<CarSelectionControllerScript>();
		cars.SoundManager = soundManager;
		cars.CarSelection = carSelection;
		cars.GaragePanel = garage;
		cars.alertbackground = alertBackground;
		cars.AlertCoins = alertCoins;
		cars.mat = new Material();
		cars.texture = Enumerable.Range(0, GameConstant.TotaMaterial).Select(i => new Texture { name = "Car" + i }).ToArray();
		cars.Coins = Label(carSelection, "Coins", "");
		cars.Coins.gameObject.AddComponent<CoinsControllerScript>().Coins = cars.Coins;
		// The lock shows the price of the car shown, and hides with it.
		cars.CarPrice = Label(carSelection, "Lock", "");
		cars.Lock = cars.CarPrice.gameObject;
		cars.Lock.SetActive(false);
		cars.Previous = Button(carSelection, "Previous", cars.OnPrevious);
		cars.Next = Button(carSelection, "Next", cars.OnNext);
		cars.Buy = Button(carSelection, "Buy", cars.onBuy);
		cars.Select = Button(carSelection, "Select", cars.OnGarageClick);
		var back = carSelection.AddComponent<BackScript>();
		back.MainMenu = mainMenu;
		back.CarSelection = carSelection;
		back.BackgroundPlayPanel = background;
		back.SoundManager = soundManager;
		Button(carSelection, "Back", back.MainMenuPanel);
		var start = carSelection.AddComponent<StartScript>();
		start.ModeSelection = modeSelection;
		start.CarSelection = carSelection;
		start.SoundManager = soundManager;
		Button(carSelection, "Start", start.ModeSelectionPanel);
		Button(carSelection, "CarRateUs", play.RateUS);
		Button(carSelection, "CarMoreApps", play.MoreApps);
		Button(alertBackground, "BackgroundOK", cars.OnAlertOkay);
		Label(alertCoins, "Message", "Not enough coins");
		Button(alertCoins, "OK", cars.OnAlertErrorOkay);
	}

	static void Race() {
		var car = new GameObject("Car");
		car.AddComponent<RGSK.Car_Controller>();
		car.AddComponent<UserControllerScript>().PlayerCar = car;
		// The rig is the only panel, and Steer, Accelerate and Brake are its children, so Screen
		// lists them while they are shown.
		var rig = Panel("MobileControlRig", true);
		foreach (var control in new[] { "Steer", "Accelerate", "Brake" })
			Child(rig, control);
		rig.AddComponent<MobileControlRig>();
	}
}
