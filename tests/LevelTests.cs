/*
 * Tests GameplayController and the level scripts around it in the scene built by Scene.Level: five
 * levels of 60 s, three vehicles, screens and labels. Each test picks the level and vehicle
 * through PlayerPrefs before the first step. It then drives time with Run or a single
 * EngineStandIn.Step, calls the controller's button methods and uses Touch for contacts from
 * tagged objects. Loops that build a scene more than once call EngineStandIn.Reset between passes,
 * as the Scene constructor does before each test.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class LevelTests : Scene {
	[Fact]
	public void LevelStartShowsChosenLevelVehicleAndLabels () {
		PlayerPrefs.SetInt ("Coins", 30);
		GameplayController gc = Level (3, car: 1);
		gc.levelsInofArray [3].haveAnimation = true;
		// haveAnimation is set after Level returns but before the first step, so start-up treats
		// level 3 as having an intro and keeps the canvas hidden.
		EngineStandIn.Step (0.1f);
		Assert.True (gc.LevelsArray [3].activeSelf);
		// Start-up destroys the level objects other than the chosen one, so those slots compare
		// equal to null.
		Assert.True (gc.LevelsArray [0] == null && gc.LevelsArray [4] == null);
		Assert.Same (gc.levelsInofArray [3], gc.SelectedLevelInfo);
		// Only vehicle 1 stays active, environment 3 % 2 = 1 is shown, and the help text and total
		// time come from level 3's LevelInfo.
		Assert.Equal (new[] { false, true, false }, System.Array.ConvertAll (gc.CarsArray, c => c.activeSelf));
		Assert.True (gc.Environments [1].activeSelf);
		Assert.False (gc.Environments [0].activeSelf);
		Assert.False (gc.Canvas.activeSelf);
		Assert.Equal ("help 3", gc.HelpText.text);
		Assert.Equal ("help 3", gc.DescriptionText.text);
		Assert.Equal ("60", gc.TotalTimeLabel.text);
		Assert.Equal ("30", gc.UserCoins.text);
		Assert.True (gc.CoinsBox.activeSelf);
		// The follow camera targets the chosen vehicle.
		Assert.Same (gc.CarsArray [1].transform, Object.FindObjectOfType<CamSmoothFollow> ().target);

		EngineStandIn.Reset ();
		// Level 2 has no intro, so the canvas stays visible, and the star box is shown instead of
		// the coins box.
		gc = Level (2);
		EngineStandIn.Step (0.1f);
		Assert.False (gc.CoinsBox.activeSelf);
		Assert.True (gc.StarBox.activeSelf);
		Assert.True (gc.Canvas.activeSelf);
	}

	[Fact]
	public void TimerCountsDownAndFailsOnceAtZero () {
		GameplayController gc = Level (0);
		// With 61 s set, after 0.5 s the label shows the 60.5 s left as minutes and whole seconds
		// without padding: 1:0.
		gc.levelsInofArray [0].FinishingTime = 61;
		Run (0.5f);
		Assert.Equal ("1:0", gc.CurrentTimeLabel.text);
		// After 60.5 s, 0.5 s remain and nothing has failed. The next second reaches zero, shows
		// the failed screen, stops time and sets the label to 0:0.
		Run (60);
		Assert.False (gc.LevelFailedScreen.activeSelf);
		Run (1);
		Assert.True (gc.LevelFailedScreen.activeSelf);
		Assert.Equal ("0:0", gc.CurrentTimeLabel.text);
		Assert.Equal (0, Time.timeScale);
		// The interstitial for the failure is expected within the following second, although
		// timeScale is already 0.
		Run (1);
		Assert.Equal (1, InterstitialAd.ShowCount);
	}

	[Fact]
	public void PauseFreezesTheTimerAndResumeCountsOn () {
		GameplayController gc = Level (0);
		Run (2);
		// While paused, 3 s of steps leave the shown time unchanged. HidePauseMenu lets it count
		// on, and so does ResumeGame, which also sets timeScale back to 1.
		gc.showPauseMenu ();
		string shown = gc.CurrentTimeLabel.text;
		Run (3);
		Assert.True (gc.pauseMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (shown, gc.CurrentTimeLabel.text);
		gc.HidePauseMenu ();
		Run (2);
		Assert.False (gc.pauseMenu.activeSelf);
		Assert.NotEqual (shown, gc.CurrentTimeLabel.text);
		gc.showPauseMenu ();
		shown = gc.CurrentTimeLabel.text;
		gc.ResumeGame ();
		Run (2);
		Assert.False (gc.pauseMenu.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.NotEqual (shown, gc.CurrentTimeLabel.text);
	}

	// 0: goal trigger on the controller, 1: LevelFiveControls, 2: LevelfourDestinationObjcts (2 s),
	// 3: Level2AnimHandler (10 s).
	[Fact]
	public void EachGoalCompletesTheLevelOnce () {
		// Each pass starts with 10 coins and the reward raises them to 60 once. The second Touch
		// and the later ShowLevelCompleted call must not pay again or show another ad.
		for (int goal = 0; goal < 4; goal++) {
			EngineStandIn.Reset ();
			PlayerPrefs.SetInt ("Coins", 10);
			GameplayController gc = Level (0);
			GameObject player = Obj ("player", "Player");
			GameObject trigger = gc.gameObject, filling = Obj (active: false);
			if (goal == 1) {
				trigger = Add<LevelFiveControls> ().gameObject;
			} else if (goal == 2) {
				trigger = Add<LevelfourDestinationObjcts> ().gameObject;
			} else if (goal == 3) {
				Level2AnimHandler handler = Add<Level2AnimHandler> ();
				handler.fillingAnim = filling;
				trigger = handler.gameObject;
			}
			Run (0.1f);
			Touch (trigger, player);
			Touch (trigger, player);
			Run (1.5f);
			// Goals 0 and 1 complete within 1.5 s. Goal 2 waits 2 s, and goal 3 shows the filling
			// object first and completes within the next 9 s.
			Assert.Equal (goal < 2, gc.LevelCompleteScreen.activeSelf);
			Assert.Equal (goal == 3, filling.activeSelf);
			Run (9);
			gc.ShowLevelCompleted ();
			Assert.True (gc.LevelCompleteScreen.activeSelf);
			Assert.False (filling.activeSelf);
			// The player is hidden on completion for goals 1 and 3 only, and goal 0 also moves it
			// to (13, 2.3, 32).
			Assert.Equal (goal % 2 == 0, player.activeSelf);
			Assert.Equal ("60", gc.UserCoins.text);
			Assert.Equal (60, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (1, InterstitialAd.ShowCount);
			if (goal == 0) {
				Near (new Vector3 (13, 2.3f, 32), player.transform.position);
			}
		}
	}

	[Fact]
	public void NextLevelReplayAndHomeLoadTheirScenes () {
		GameplayController gc = Level (0);
		Run (0.1f);
		// Going home loads MainMenu and shows one interstitial.
		gc.BackToHome ();
		Run (0.1f);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, InterstitialAd.ShowCount);
		PlayerPrefs.SetInt ("LevelNo", 9);
		PlayerPrefs.SetInt ("lockFrom", 9);
		// From level 9, NextLevel loads the gameplay scene, and a second call leaves LevelNo and
		// lockFrom at 10.
		gc.NextLevel ();
		Run (0.1f);
		Assert.Equal ("FreeGameplay_FlyingDolphin copy", SceneManager.GetActiveScene ().name);
		gc.NextLevel ();
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (10, PlayerPrefs.GetInt ("lockFrom"));
		Add<PanelSelector> ().BackToMainMenu ();
		Run (0.1f);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		// ReplayGame reloads the gameplay scene without changing LevelNo.
		gc.ReplayGame ();
		Run (0.1f);
		Assert.Equal ("FreeGameplay_FlyingDolphin copy", SceneManager.GetActiveScene ().name);
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelNo"));
	}

	[Fact]
	public void CameraSwitchAndUprightReset () {
		GameplayController gc = Level (0, car: 2);
		GameObject player = Obj ("player", "Player");
		player.transform.position = new Vector3 (1, 2, 3);
		player.transform.eulerAngles = new Vector3 (0, 0, 90);
		Run (0.1f);
		// SwitchToCam toggles the chosen vehicle's child 1: while the follow camera has a target
		// the child is turned off; with no target it is turned on and the camera points back at
		// vehicle 2.
		GameObject inner = gc.SelectedCar.transform.GetChild (1).gameObject;
		inner.SetActive (true);
		CamSmoothFollow cam = Object.FindObjectOfType<CamSmoothFollow> ();
		gc.SwitchToCam ();
		Assert.False (inner.activeSelf);
		cam.target = null;
		gc.SwitchToCam ();
		Assert.True (inner.activeSelf);
		Assert.Same (gc.CarsArray [2].transform, cam.target);
		// SetPlayerCarRotation lifts the player 3 units, from y 2 to 5, and clears its 90-degree
		// roll.
		gc.SetPlayerCarRotation ();
		Near (new Vector3 (1, 5, 3), player.transform.position);
		Near (Vector3.zero, player.transform.eulerAngles);
	}

	[Fact]
	public void IntroCutscenesShowTheShipSwapCamerasAndHandOver () {
		// SelectedTask 3 plus an intro for level 0 brings in the intro objects: the cameras under
		// levelObj, the level-four start objects, and the task's fighting objects and camera.
		PlayerPrefs.SetInt ("SelectedTask", 3);
		GameplayController gc = Level (0, car: 1);
		gc.levelsInofArray [0].haveAnimation = true;
		InitalizeObj intro = Add<InitalizeObj> ();
		intro.levelObj = Obj (active: false);
		Objs (5, false, intro.levelObj);
		Add<InitalizeShipObjs> ();
		LevelfourStartObjcts start = Add<LevelfourStartObjcts> ();
		start.levelfourObj = Obj (active: false);
		Objs (2, false, start.levelfourObj);
		InitialObjectOfLev3 task = Add<InitialObjectOfLev3> ();
		task.InitialCam = Obj (active: false);
		task.FightingObjects = Obj (active: false);
		task.ObjectsToHideFirst = Objs (2, true);
		task.MoveScript = Add<MoveScript> ();
		Run (0.1f);
		Transform cams = intro.levelObj.transform;
		// At start, camera 1 and start child 1 are shown, camera 4 is not yet on, the vehicle's
		// child 0 is on and the canvas is hidden.
		Assert.True (cams.GetChild (1).gameObject.activeSelf && start.levelfourObj.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (cams.GetChild (4).gameObject.activeSelf);
		Assert.True (gc.SelectedCar.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (task.ObjectsToHideFirst [0].activeSelf);
		Assert.True (task.FightingObjects.activeSelf && task.InitialCam.activeSelf);
		Assert.False (gc.Canvas.activeSelf);
		// By 2.6 s camera 4 is on and the level-four objects show; one second later they are
		// hidden and the canvas is back.
		Run (2.5f);
		Assert.True (cams.GetChild (4).gameObject.activeSelf);
		Assert.True (start.levelfourObj.activeSelf);
		Run (1);
		Assert.False (start.levelfourObj.activeSelf);
		Assert.True (gc.Canvas.activeSelf);
		// After HideCanvas, the MoveScript object stays put for 2.4 s and then moves along z.
		gc.HideCanvas ();
		Run (2.4f);
		Near (Vector3.zero, task.MoveScript.transform.position);
		Run (0.6f);
		Assert.True (task.MoveScript.transform.position.z > 1);
		// Four more seconds end the intro: levelObj is hidden, the canvas shows, the second object
		// hidden at start appears, and the task turns itself and its objects off.
		Run (4);
		Assert.False (intro.levelObj.activeSelf);
		Assert.True (gc.Canvas.activeSelf);
		Assert.True (task.ObjectsToHideFirst [1].activeSelf);
		Assert.False (task.FightingObjects.activeSelf || task.InitialCam.activeSelf || task.gameObject.activeSelf);

		EngineStandIn.Reset ();
		// Alone in a fresh scene, the task object is expected to switch itself off at start.
		InitialObjectOfLev3 other = Add<InitialObjectOfLev3> ();
		Run (0.1f);
		Assert.False (other.gameObject.activeSelf);
	}

	[Fact]
	public void HazardFailsLevelFourOnly () {
		// The same hazard contact fails level 4 and leaves level 0 running.
		foreach (int levelNo in new[] { 0, 4 }) {
			EngineStandIn.Reset ();
			GameplayController gc = Level (levelNo);
			ColiisionDetection hazard = Add<ColiisionDetection> ();
			Run (0.1f);
			Touch (hazard.gameObject, Obj ("player", "Player"));
			Assert.Equal (levelNo == 4, gc.LevelFailedScreen.activeSelf);
		}
	}

	[Fact]
	public void PoliceCloseInAndFailTheLevelOnContact () {
		GameplayController gc = Level (0);
		GameObject jeep = Obj ("jeep", "Player");
		// CarAIControl chases the jeep's child 0 at z 100, and the NavMesh police chase child 1 at
		// x 20.
		Objs (2, true, jeep);
		jeep.transform.GetChild (0).position = new Vector3 (0, 0, 100);
		jeep.transform.GetChild (1).position = new Vector3 (20, 0, 0);
		PoliceCarNavMesh police = Add<PoliceCarNavMesh> ();
		police.jeep = jeep;
		police.speed = 5;
		police.Agent = police.gameObject.AddComponent<NavMeshAgent> ();
		Obj ("reset", "PoliceResetPoint");
		PoliceFollowScript follow = Add<PoliceFollowScript> ();
		follow.jeep = jeep;
		follow.CarAiScript = Add<CarAIControl> ();
		Run (5);
		// After 5 s at speed 5, the police are 3.5 to 4.01 units from child 1 and their agent is
		// not stopped; the follower has reached between 40 and 50 along z.
		Assert.InRange (Vector3.Distance (police.transform.position, new Vector3 (20, 0, 0)), 3.5f, 4.01f);
		Assert.False (police.Agent.isStopped);
		Assert.InRange (follow.CarAiScript.transform.position.z, 40, 50);
		// Moving child 1 to 3 units from the police stops the agent.
		jeep.transform.GetChild (1).position = police.transform.position + new Vector3 (3, 0, 0);
		Run (0.1f);
		Assert.True (police.Agent.isStopped);
		// Contact with a racer does nothing. Contact with the jeep fails the level, and so does
		// PoliceSuccess's collision with the jeep.
		Touch (police.gameObject, Obj ("racer", "RacerCollider"));
		Assert.False (gc.LevelFailedScreen.activeSelf);
		Touch (police.gameObject, jeep);
		Assert.True (gc.LevelFailedScreen.activeSelf);
		gc.LevelFailedScreen.SetActive (false);
		Add<PoliceSuccess> ().SendMessage ("OnCollisionEnter", new Collision { gameObject = jeep });
		Assert.True (gc.LevelFailedScreen.activeSelf);
	}

	[Fact]
	public void FirstArrivalDecidesTheRace () {
		GameplayController gc = Level (0);
		Run (0.1f);
		GameObject racer = Obj ("racer", "RacerCollider"), car = Obj ("car", "Car Collider");
		GameObject line = Add<LevControllerT> ().gameObject;
		// Whichever of the two tags reaches the line first decides the race: racer first fails,
		// car first completes, and the later arrival changes nothing.
		Touch (line, racer);
		Touch (line, car);
		Assert.True (gc.LevelFailedScreen.activeSelf);
		Assert.False (gc.LevelCompleteScreen.activeSelf);
		gc.LevelFailedScreen.SetActive (false);
		line = Add<LevControllerT> ().gameObject;
		Touch (line, car);
		Touch (line, racer);
		Assert.True (gc.LevelCompleteScreen.activeSelf);
		Assert.False (gc.LevelFailedScreen.activeSelf);
	}
}
