using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: builds in code what the garage and level scenes hold, runs frames, presses keys
// and delivers a trigger contact, and prints what the screens show.
static class Program {
	/// <summary>
	/// Parenting happens before SetActive. A new object is already active, so only false changes
	/// its state, and components on an inactive object get no Awake until it is activated.
	/// </summary>
	static GameObject Obj (string name, bool active = true, GameObject parent = null) {
		GameObject obj = new GameObject (name);
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.SetActive (active);
		return obj;
	}

	/// <summary>
	/// Names carry the index, so Objs("Lock", 5, false) gives Lock0 to Lock4, all without a parent.
	/// </summary>
	static GameObject[] Objs (string name, int count, bool active) {
		GameObject[] objs = new GameObject[count];
		for (int i = 0; i < count; i++) {
			objs [i] = Obj (name + i, active);
		}
		return objs;
	}

	static Text Label (string name) {
		return Obj (name).AddComponent<Text> ();
	}

	static void Main () {
		// Garage
		PlayerPrefs.SetInt ("Coins", 250);
		CarMovingScript garage = Obj ("Garage").AddComponent<CarMovingScript> ();
		garage.RotationObj = Obj ("VehicleStrip");
		garage.CarDetails = Objs ("Vehicle", 5, false);
		garage.LockButtons = Objs ("Lock", 5, false);
		garage.playButton = Obj ("Play");
		Obj ("GameLock").AddComponent<GameLockScript> ();
		BusSelection selection = Obj ("BusSelection").AddComponent<BusSelection> ();
		selection.PlayerCoinsInfo = Obj ("PlayerCoinsInfo");
		Text coinLabel = Obj ("CoinLabel", true, selection.PlayerCoinsInfo).AddComponent<Text> ();
		// Components added so far get Awake, OnEnable and Start in this step, before MoveLeft and
		// unlock are called.
		EngineStandIn.Step (0.1f);
		garage.MoveLeft ();
		Console.WriteLine ("Garage: vehicle 1 costs " + garage.CoinDetails [1] + ", locked: " + garage.LockButtons [1].activeSelf);
		UnityEngine.Object.FindObjectOfType<GameLockScript> ().unlock (1);
		Console.WriteLine ("Garage: bought vehicle 1, coin label \"" + coinLabel.text + "\", SelectedBus " + PlayerPrefs.GetInt ("SelectedBus"));

		// Level 0, as the play button loads it
		SceneManager.LoadScene ("FreeGameplay_FlyingDolphin copy");
		// LoadScene only records the name. This step ends by removing every garage object and
		// pending invoke, while PlayerPrefs survive.
		EngineStandIn.Step (0.1f);
		PlayerPrefs.SetInt ("LevelNo", 0);
		Obj ("Camera").AddComponent<CamSmoothFollow> ();
		Obj ("Ads").AddComponent<GoogleAdMobTest> ();
		GameplayController level = Obj ("GamePlayController").AddComponent<GameplayController> ();
		level.levelsInofArray = new LevelInfo[] {
			new LevelInfo { LevelNo = 0, FinishingTime = 90, HelpText = "Eat a fish", enviornmentNumber = 0 },
			new LevelInfo { LevelNo = 1, FinishingTime = 120, HelpText = "Eat a large fish", enviornmentNumber = 1 }
		};
		level.LevelsArray = Objs ("Level", 2, false);
		level.CarsArray = Objs ("Vehicle", 2, false);
		level.TotalTimeLabel = Label ("TotalTime");
		level.CurrentTimeLabel = Label ("CurrentTime");
		level.UserCoins = Label ("Coins");
		level.HelpText = Label ("Help");
		level.DescriptionText = Label ("Description");
		level.pauseMenu = Obj ("PauseMenu", false);
		level.LevelCompleteScreen = Obj ("LevelComplete", false);
		level.LevelFailedScreen = Obj ("LevelFailed", false);
		level.Canvas = Obj ("Canvas");
		level.CoinsBox = Obj ("CoinsBox");
		level.StarBox = Obj ("StarBox", false);
		level.Environments = Objs ("Environment", 2, false);

		GameObject player = Obj ("PlayerFish");
		player.tag = "Player";
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Animator> ();
		player.AddComponent<BoxCollider> ();
		player.AddComponent<LevHandling> ();
		FishSimulator fish = player.AddComponent<FishSimulator> ();
		fish.MouthJoint = Obj ("Mouth", true, player);
		fish.ManualAttackButton = Obj ("AttackButton", false);

		GameObject flock = Obj ("PreyFlock");
		flock.tag = "Human_TopWater";
		flock.transform.position = new Vector3 (10, 0, 0);
		RandomFishFlockGenerator prey = flock.AddComponent<RandomFishFlockGenerator> ();
		prey.Model = Obj ("PreyModel");
		LevCompletion completion = flock.AddComponent<LevCompletion> ();
		completion.HuntingAnimals = 1;
		completion.UIhandlerScript = level;

		// The key counts as down only during the next step, the first of the 30, and is cleared at
		// that step's end.
		EngineStandIn.PressKey (KeyCode.UpArrow);
		for (int i = 0; i < 30; i++) {
			EngineStandIn.Step (0.1f);
		}
		Console.WriteLine ("Level: help \"" + level.HelpText.text + "\", timer " + level.CurrentTimeLabel.text + ", fish speed " + Vector3.Distance (player.GetComponent<Rigidbody> ().velocity, Vector3.zero));

		// SendMessage passes the player's BoxCollider to OnTriggerEnter on each component of the
		// first active Prey's object, standing in for the engine's contact.
		UnityEngine.Object.FindObjectOfType<Prey> ().SendMessage ("OnTriggerEnter", player.GetComponent<BoxCollider> ());
		Console.WriteLine ("Level: the fish eats a prey, health " + fish.CurrentHealth);
		// This takes at most 100 more steps of 0.1 s and stops as soon as the complete screen is
		// active.
		for (int i = 0; i < 100 && !level.LevelCompleteScreen.activeSelf; i++) {
			EngineStandIn.Step (0.1f);
		}
		Console.WriteLine ("Level: kills " + LevHandling.CounterOfHuman_TopWater + ", coins " + level.UserCoins.text + ", complete screen up: " + level.LevelCompleteScreen.activeSelf);
	}
}
