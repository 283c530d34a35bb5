using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Builds in code what the game's scenes hold, and runs frames, as the host would.
public abstract class Scene {
	protected Scene () {
		EngineStandIn.Reset ();
	}

	protected static GameObject Obj (string name = "o", string tag = "Untagged", GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject (name) { tag = tag };
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.SetActive (active);
		return obj;
	}

	protected static T Add<T> (string name = "o", string tag = "Untagged") where T : Component, new() {
		return Obj (name, tag).AddComponent<T> ();
	}

	protected static GameObject[] Objs (int count, bool active, GameObject parent = null) {
		return Enumerable.Range (0, count).Select (i => Obj ("o" + i, parent: parent, active: active)).ToArray ();
	}

	protected static void Run (float seconds) {
		for (int i = 0; i < (int)System.Math.Round (seconds * 10); i++) {
			EngineStandIn.Step (0.1f);
		}
	}

	// The physics' part: a trigger contact of "by" with "touched".
	protected static void Touch (GameObject touched, GameObject by) {
		touched.SendMessage ("OnTriggerEnter", by.AddComponent<BoxCollider> ());
	}

	protected static void Near (Vector3 expected, Vector3 actual, float within = 0.01f) {
		Assert.True (Vector3.Distance (expected, actual) < within, expected + " != " + actual);
	}

	// The level scene: controller named GamePlayController, five levels, three vehicles with two
	// children each, labels, screens, camera and ads. Level n lasts 60 s in environment n % 2.
	protected static GameplayController Level (int levelNo, int car = 0) {
		PlayerPrefs.SetInt ("LevelNo", levelNo);
		PlayerPrefs.SetInt ("SelectedBus", car);
		Add<CamSmoothFollow> ("camera");
		Add<GoogleAdMobTest> ("ads");
		GameplayController gc = Add<GameplayController> ("GamePlayController");
		gc.levelsInofArray = Enumerable.Range (0, 5).Select (i => new LevelInfo { LevelNo = i, FinishingTime = 60, HelpText = "help " + i, enviornmentNumber = i % 2 }).ToArray ();
		gc.LevelsArray = Objs (5, false);
		gc.CarsArray = Objs (3, true);
		foreach (GameObject vehicle in gc.CarsArray) {
			Objs (2, false, vehicle);
		}
		gc.TotalTimeLabel = Add<Text> ();
		gc.CurrentTimeLabel = Add<Text> ();
		gc.UserCoins = Add<Text> ();
		gc.HelpText = Add<Text> ();
		gc.DescriptionText = Add<Text> ();
		gc.pauseMenu = Obj (active: false);
		gc.LevelCompleteScreen = Obj (active: false);
		gc.LevelFailedScreen = Obj (active: false);
		gc.StarBox = Obj (active: false);
		gc.CoinsBox = Obj ();
		gc.Canvas = Obj ();
		gc.Environments = Objs (2, false);
		return gc;
	}
}
