/*
 * Checks the player fish, prey flocks, attacking fish, schools and sea patches by building each
 * set-up in code and advancing time through the Scene helpers. Run moves in 0.1 s steps,
 * EngineStandIn.PressKey and ReleaseKey stand for the keyboard, and Touch sends a trigger contact.
 * After each stretch of time the tests check heading, speed, gravity, health, parents and the
 * static LevHandling.CounterOfHuman_TopWater kill count.
 */
using SWS;
using UnityEngine;
using Xunit;

public class FishTests : Scene {
	// The player fish with its body, animator, kill counter, mouth joint and attack button.
	static FishSimulator Fish () {
		GameObject player = Obj ("player", "Player");
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Animator> ();
		player.AddComponent<LevHandling> ();
		FishSimulator fish = player.AddComponent<FishSimulator> ();
		fish.MouthJoint = Obj ("mouth", parent: player);
		fish.ManualAttackButton = Obj (active: false);
		return fish;
	}

	/// <summary>
	/// Speed is the length of the body's velocity, measured as its distance from the zero vector.
	/// </summary>
	static float Speed (FishSimulator fish) {
		return Vector3.Distance (fish.GetComponent<Rigidbody> ().velocity, Vector3.zero);
	}

	[Fact]
	public void PlayerFishTurnsSwimsBoostsDivesAndStarves () {
		FishSimulator fish = Fish ();
		Rigidbody body = fish.GetComponent<Rigidbody> ();
		Animator animator = fish.GetComponent<Animator> ();
		Run (0.1f);
		EngineStandIn.PressKey (KeyCode.D);
		EngineStandIn.PressKey (KeyCode.UpArrow);
		Run (1);
		// A right vector of (0.985, 0, -0.174) is (cos 10°, 0, -sin 10°): one second with D held
		// has yawed the fish 10 degrees to the right, and forward swimming runs at 5.
		Near (new Vector3 (0.985f, 0, -0.174f), fish.transform.right);
		Assert.Equal (5, Speed (fish), 3);
		EngineStandIn.ReleaseKey (KeyCode.D);
		EngineStandIn.PressKey (KeyCode.Space);
		Run (1);
		Near (new Vector3 (0.985f, 0, -0.174f), fish.transform.right);
		// Space raises the speed to 7.5, 1.5 times the normal 5, and the heading holds because D
		// is released.
		Assert.Equal (7.5f, Speed (fish), 3);
		EngineStandIn.PressKey (KeyCode.A);
		Run (1);
		EngineStandIn.ReleaseKey (KeyCode.A);
		fish.ToggleBoost ();
		Run (1);
		// One second of A turns the 10 degrees back to a heading along x, and ToggleBoost switches
		// the boost off even though Space is still pressed, so the speed falls back to 5.
		Near (new Vector3 (1, 0, 0), fish.transform.right);
		Assert.Equal (5, Speed (fish), 3);

		// While S is held, a water-top contact leaves gravity off; with S released, and again once
		// the fish is at rest, the same contact turns it on.
		EngineStandIn.PressKey (KeyCode.S);
		Run (0.1f);
		fish.SendMessage ("TestPlayerStateOnWaterTopCollission");
		Assert.False (body.useGravity);
		EngineStandIn.ReleaseKey (KeyCode.S);
		Run (0.1f);
		fish.SendMessage ("TestPlayerStateOnWaterTopCollission");
		Assert.True (body.useGravity);
		EngineStandIn.ReleaseKey (KeyCode.UpArrow);
		Run (1);
		Assert.Equal (0, Speed (fish));
		fish.SendMessage ("TestPlayerStateOnWaterTopCollission");
		Assert.True (body.useGravity);

		// Two presses half a second apart keep the Attack flag set, and 0.6 s later it is cleared.
		// Over those 1.1 s health drops from 50 to 49.89, which fits a drain of 0.1 per second.
		fish.CurrentHealth = 50;
		fish.ManualAttackButtonPressed ();
		Run (0.5f);
		fish.ManualAttackButtonPressed ();
		Assert.True (animator.GetBool ("Attack"));
		Run (0.6f);
		Assert.False (animator.GetBool ("Attack"));
		Assert.Equal (49.89f, fish.CurrentHealth, 3);
	}

	[Fact]
	public void PlayerEatsPreyOneAtATimeAndCountedKillsCompleteTheLevel () {
		GameplayController gc = Level (3);
		FishSimulator fish = Fish ();
		GameObject flock = Obj ("flock", "Human_TopWater");
		RandomFishFlockGenerator generator = flock.AddComponent<RandomFishFlockGenerator> ();
		generator.Model = Obj ("model");
		generator.MinMembers = 2;
		generator.MaxMembers = 3;
		LevCompletion completion = Add<LevCompletion> ();
		completion.HuntingAnimals = 2;
		completion.UIhandlerScript = gc;
		// The counter is set to 7 before the first Run, so the check after it shows that start-up
		// resets it to 0.
		LevHandling.CounterOfHuman_TopWater = 7;
		Run (0.2f);
		Assert.Equal (0, LevHandling.CounterOfHuman_TopWater);
		// Child 0 of the flock is a cloned map marker, so the prey sit at indices 1 and 2.
		Assert.Equal ("MapPointEnemy(Clone)", flock.transform.GetChild (0).name);
		Prey first = flock.transform.GetChild (1).GetComponent<Prey> ();
		Prey second = flock.transform.GetChild (2).GetComponent<Prey> ();
		Assert.Equal ("Fish", second.tag);
		fish.CurrentHealth = 50;
		// Both prey touch the fish in the same frame, but only the first goes into the mouth
		// joint; eating it adds 10 health (50 to 60) and counts one kill.
		Touch (first.gameObject, fish.gameObject);
		Touch (second.gameObject, fish.gameObject);
		Assert.Same (fish.MouthJoint.transform, first.transform.parent);
		Assert.Same (flock.transform, second.transform.parent);
		Assert.Equal (60, fish.CurrentHealth, 3);
		Assert.Equal (1, LevHandling.CounterOfHuman_TopWater);
		// The eaten prey is destroyed between 1.9 and 2.1 s later, and only after that can the
		// second one be eaten.
		Run (1.9f);
		Assert.True (first != null);
		Run (0.2f);
		Assert.True (first == null);
		Touch (second.gameObject, fish.gameObject);
		Assert.Equal (2, LevHandling.CounterOfHuman_TopWater);
		// With the two kills that HuntingAnimals asks for, the flock is gone within 4.8 s and the
		// completion screen follows within another 0.5 s.
		Run (4.8f);
		Assert.True (flock == null);
		Assert.False (gc.LevelCompleteScreen.activeSelf);
		Run (0.5f);
		Assert.True (gc.LevelCompleteScreen.activeSelf);

		// In level 1, three prey eaten 2.1 s apart raise the counter only to 2, so one of the
		// three is not counted there.
		EngineStandIn.Reset ();
		PlayerPrefs.SetInt ("LevelNo", 1);
		fish = Fish ();
		Run (0.1f);
		foreach (string group in new[] { "Human_TopWater", "LargeFish", "LargeFish" }) {
			fish.EatPrey (Obj ("prey", parent: Obj ("flock", group)));
			Run (2.1f);
		}
		Assert.Equal (2, LevHandling.CounterOfHuman_TopWater);
	}

	[Fact]
	public void AttackingFishChasesBitesGoesBackAndDiesOnTheSixthHit () {
		PlayerPrefs.SetInt ("LevelNo", 5);
		FishSimulator fish = Fish ();
		fish.transform.position = new Vector3 (0, 0, 50);
		GameObject flock = Obj ("flock");
		splineMove path = flock.AddComponent<splineMove> ();
		path.pathPoints = new[] { new Vector3 (100, 0, 0) };
		RandomFishFlockGenerator generator = flock.AddComponent<RandomFishFlockGenerator> ();
		generator.Model = Obj ("model");
		generator.Model.AddComponent<Animator> ();
		generator.isAttacking = true;
		generator.MinMembers = 1;
		generator.MaxMembers = 2;
		Run (0.2f);
		FishAttackAI enemy = flock.transform.GetChild (1).GetComponent<FishAttackAI> ();
		Animator bite = enemy.GetComponent<Animator> ();
		Run (1);
		// After one second the spline path has carried the flock along x toward its single point.
		Assert.True (flock.transform.position.x > 0.5f);
		// With the player 10 units away, the attacker leaves the flock (no parent) and pauses its
		// path; two seconds later it is biting and the manual attack button shows.
		fish.transform.position = enemy.transform.position + new Vector3 (0, 0, 10);
		Run (0.1f);
		Assert.Null (enemy.transform.parent);
		Assert.True (path.paused);
		Run (2);
		Assert.True (enemy.isAttacking && bite.GetBool ("Attack"));
		Assert.True (fish.ManualAttackButton.activeSelf);
		float health = fish.CurrentHealth;
		Run (3.5f);
		// 3.5 s of bites, starvation drain included, cost between 3.2 and 3.5 health.
		Assert.InRange (fish.CurrentHealth, health - 3.5f, health - 3.2f);

		// Moving the player 10 units off the biting fish ends the attack, hides the button and
		// clears AttackedPrey; with the player far away, the fish rejoins the flock within 4 s and
		// the path resumes.
		fish.transform.position = enemy.transform.position + new Vector3 (0, 0, 10);
		Run (0.1f);
		Assert.False (enemy.isAttacking || bite.GetBool ("Attack") || fish.ManualAttackButton.activeSelf);
		Assert.Null (fish.AttackedPrey);
		fish.transform.position = new Vector3 (0, 0, 500);
		Run (4);
		Assert.Same (flock.transform, enemy.transform.parent);
		Assert.False (path.paused);

		fish.transform.position = enemy.transform.position + new Vector3 (0, 0, 5);
		Run (2);
		Assert.True (enemy.isAttacking);
		fish.CurrentHealth = 50;
		// Five hits one second apart leave the attacker alive and biting; the sixth kills it,
		// counts a kill, moves it into the mouth joint and leaves health between 53 and 54,
		// starting from 50.
		for (int hit = 0; hit < 5; hit++) {
			fish.ManualAttackButtonPressed ();
			Run (1);
		}
		Assert.True (enemy != null && bite.GetBool ("Attack"));
		Assert.Equal (0, LevHandling.CounterOfHuman_TopWater);
		GameObject eaten = enemy.gameObject;
		fish.ManualAttackButtonPressed ();
		Run (1);
		Assert.Equal (1, LevHandling.CounterOfHuman_TopWater);
		Assert.Same (fish.MouthJoint.transform, eaten.transform.parent);
		Assert.InRange (fish.CurrentHealth, 53, 54);
		// The FishAttackAI component compares equal to null at once, while its object lasts
		// another 1.9 to 2.1 s.
		Assert.True (enemy == null);
		Run (1.9f);
		Assert.True (eaten != null);
		Run (0.2f);
		Assert.True (eaten == null && fish.AttackedPrey == null);
	}

	[Fact]
	public void SchoolSpeedsUpNearThePlayer () {
		GameObject player = Obj ("player", "Player");
		GameObject school = Obj ("school");
		splineMove path = school.AddComponent<splineMove> ();
		school.AddComponent<DistanceSpeed> ();
		Animation swim = Obj ("fish", "Fish", school).AddComponent<Animation> ();
		Animator animator = Obj ("fish", "Fish", school).AddComponent<Animator> ();
		Obj ("rock", parent: school);
		// The school sits at the origin, so the player's z is the distance. At 40 the path runs at
		// 1.5, and only the two Fish-tagged children are collected, not the rock.
		player.transform.position = new Vector3 (0, 0, 40);
		Run (0.1f);
		Assert.Equal (1.5f, path.speed);
		Assert.Equal (2, school.GetComponent<DistanceSpeed> ().Fishes.Length);
		player.transform.position = new Vector3 (0, 0, 29);
		Run (0.1f);
		// At 29 units the path speed doubles to 3, and the Motion clip and the Animator's Speed
		// value follow at 3. At exactly 30 all of them fall back, so the near zone is strictly
		// under 30.
		Assert.Equal (3, path.speed);
		Assert.Equal (3, swim ["Motion"].speed);
		Assert.Equal (3, animator.GetFloat ("Speed"));
		player.transform.position = new Vector3 (0, 0, 30);
		Run (0.1f);
		Assert.Equal (1.5f, path.speed);
		Assert.Equal (1, swim ["Motion"].speed);
		Assert.Equal (1, animator.GetFloat ("Speed"));
	}

	[Fact]
	public void SeaPatchFollowsThePlayersCellInsideTheRange () {
		GameObject player = Obj ("player", "Player");
		RandomFishPatchGenerator sea = Add<RandomFishPatchGenerator> ();
		sea.Patches = new[] { Obj ("patch") };
		sea.PatchSize = new Vector3 (10, 10, 10);
		sea.RangePos = new Vector3 (100, 100, 100);
		sea.RangeNeg = new Vector3 (-100, -100, -100);
		player.transform.position = new Vector3 (23, 4, -23);
		Run (0.1f);
		GameObject patch = sea.CurrentPatch;
		// Each axis snaps to the centre of its 10-unit cell: 23 gives floor(2.3)·10 + 5 = 25, 4
		// gives 5, and -23 gives floor(-2.3)·10 + 5 = -25.
		Near (new Vector3 (25, 5, -25), patch.transform.position);
		player.transform.position = new Vector3 (27, 6, -21);
		Run (0.1f);
		// A move within the same cell keeps the same patch; crossing into the cell from x 30 to 40
		// destroys it and places a new one at 35.
		Assert.Same (patch, sea.CurrentPatch);
		player.transform.position = new Vector3 (33, 4, -23);
		Run (0.1f);
		Assert.True (patch == null);
		Near (new Vector3 (35, 5, -25), sea.CurrentPatch.transform.position);
		player.transform.position = new Vector3 (150, 0, 0);
		Run (0.1f);
		// x 150 lies beyond RangePos, so no patch is kept.
		Assert.Null (sea.CurrentPatch);
	}
}
