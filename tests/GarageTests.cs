/*
 * Tests the menu-side components the same way each time: set PlayerPrefs, build the objects a
 * component reads, run a frame or two so its start-up code runs, then call its button methods
 * directly. PlayerPrefs keys such as Coins, SelectedBus and the Limo keys carry state between the
 * garage, the shop and the coin label.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Garage, shop, colour picker, ads, free play and the small behaviours.
public class GarageTests : Scene {
	/// <summary>
	/// Builds a garage with five vehicles whose details and lock buttons start hidden. The rotation
	/// object also starts hidden, so the test can see the garage turn it on.
	/// </summary>
	static CarMovingScript Garage () {
		CarMovingScript garage = Add<CarMovingScript> ();
		garage.RotationObj = Obj (active: false);
		garage.CarDetails = Objs (5, false);
		garage.LockButtons = Objs (5, false);
		garage.playButton = Obj ();
		return garage;
	}

	[Fact]
	public void GarageBrowsesVehiclesShowingLocksAndPlay () {
		PlayerPrefs.SetInt ("Coins", 250);
		PlayerPrefs.SetInt ("Limo3", 1);
		PlayerPrefs.SetInt ("SelectedBus", 2);
		CarMovingScript garage = Garage ();
		Run (0.1f);
		Assert.True (garage.RotationObj.activeSelf);
		// Prices are expected to run from 100 to 500 in steps of 100, and the saved selection of 2
		// is reset to vehicle 0 at start.
		Assert.Equal (new[] { 100, 200, 300, 400, 500 }, garage.CoinDetails);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedBus"));
		garage.MoveLeft ();
		// Each MoveLeft shifts the rotation object 120 units toward -x and shows only the current
		// vehicle's details. Vehicle 1 is not bought, so its lock shows and play is hidden.
		Near (new Vector3 (-120, 0, 0), garage.RotationObj.transform.position);
		Assert.True (garage.CarDetails [1].activeSelf && !garage.CarDetails [0].activeSelf);
		Assert.True (garage.LockButtons [1].activeSelf);
		Assert.False (garage.playButton.activeSelf);
		garage.MoveLeft ();
		garage.MoveLeft ();
		// Vehicle 3 was marked as bought through Limo3, so reaching it hides the locks, shows play
		// and saves it as SelectedBus. Lock 2 is hidden again once the view has moved past it.
		Assert.False (garage.LockButtons [3].activeSelf || garage.LockButtons [2].activeSelf);
		Assert.True (garage.playButton.activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedBus"));
		garage.MoveLeft ();
		garage.MoveLeft ();
		// Vehicle 4 sits at 4 × -120 = -480.
		Near (new Vector3 (-480, 0, 0), garage.RotationObj.transform.position);
		Assert.True (garage.LockButtons [4].activeSelf);
		Assert.False (garage.playButton.activeSelf);
		// Five MoveRight calls from index 4 stop at vehicle 0 and position zero instead of going
		// past it.
		for (int i = 0; i < 5; i++) {
			garage.MoveRight ();
		}
		Near (Vector3.zero, garage.RotationObj.transform.position);
		Assert.True (garage.CarDetails [0].activeSelf && garage.playButton.activeSelf);
		Assert.False (garage.LockButtons [0].activeSelf || garage.LockButtons [1].activeSelf);
	}

	[Fact]
	public void BuyingAVehicleTakesItsPriceOnlyWhenCoinsSuffice () {
		PlayerPrefs.SetInt ("Coins", 250);
		CarMovingScript garage = Garage ();
		GameLockScript shop = Add<GameLockScript> ();
		BusSelection selection = Add<BusSelection> ();
		selection.PlayerCoinsInfo = Obj ();
		Text label = Obj (parent: selection.PlayerCoinsInfo).AddComponent<Text> ();
		Run (0.1f);
		garage.MoveLeft ();
		garage.MoveLeft ();
		// Vehicle 2 costs 300 against 250 coins, so unlock changes nothing and the coin label
		// stays empty.
		shop.unlock (2);
		Assert.Equal (250, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Limo2"));
		Assert.True (garage.LockButtons [2].activeSelf);
		Assert.False (garage.playButton.activeSelf);
		Assert.Equal ("", label.text);
		garage.MoveRight ();
		// Vehicle 1 costs 200: the coins drop to 50, the vehicle is saved as bought and selected,
		// and the Text under PlayerCoinsInfo shows the new balance.
		shop.unlock (1);
		Assert.Equal (50, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Limo1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.False (garage.LockButtons [1].activeSelf);
		Assert.True (garage.playButton.activeSelf);
		Assert.Equal (" 50 $ ", label.text);
	}

	[Fact]
	public void ShopItemLocksUntilBoughtAndCoinsStopAtZero () {
		// Builds one train-shop item with its price label and lock image.
		LockController Item (int price, int id) {
			LockController item = Add<LockController> ();
			item.price = price;
			item.prefix = "train";
			item.id = id;
			item.priceText = Add<Text> ();
			item.lockImage = Obj ();
			return item;
		}
		PlayerPrefs.SetInt ("TrainTotalCoins", 70);
		LockController free = Item (0, 1), item = Item (50, 2), dear = Item (60, 3);
		Run (0.1f);
		// A price of 0 starts unlocked; a price of 50 starts locked and shows its price.
		Assert.False (free.lockImage.activeSelf);
		Assert.True (item.lockImage.activeSelf && item.isLock);
		Assert.Equal ("50", item.priceText.text);
		item.Purchased ();
		Assert.Equal (20, PlayerPrefs.GetInt ("TrainTotalCoins"));
		Assert.False (item.lockImage.activeSelf);
		// The purchase must survive the item being switched off and on again.
		item.gameObject.SetActive (false);
		item.gameObject.SetActive (true);
		Assert.False (item.lockImage.activeSelf);
		// The last item costs 60 while only 20 coins are left; the balance is expected to end at
		// 0, not -40.
		dear.Purchased ();
		Assert.Equal (0, PlayerPrefs.GetInt ("TrainTotalCoins"));
	}

	[Fact]
	public void ColourPickerStartsFromAndSetsEachReceiver () {
		Color red = new Color (1, 0, 0, 1), blue = new Color (0, 0, 1, 1);
		Camera camera = Add<Camera> ();
		camera.backgroundColor = red;
		camera.gameObject.AddComponent<CameraBgColor> ();
		Material shared = new Material { color = red };
		Renderer renderer = Add<Renderer> ();
		renderer.sharedMaterial = shared;
		renderer.gameObject.AddComponent<ObjectColor> ();
		Renderer smoke = Add<Renderer> ();
		smoke.sharedMaterial = new Material ();
		smoke.material.SetColor ("_TintColor", red);
		smoke.gameObject.AddComponent<ParticleSystem> ();
		smoke.gameObject.AddComponent<PSColor> ();
		Add<DemoGUI_ColorPickerDemo> ();
		// Creates one picker for each receiver: the camera background, the renderer's material and
		// the particle tint colour.
		ColorPicker[] pickers = System.Array.ConvertAll (new Component[] { camera, renderer, smoke }, receiver => {
			ColorPicker picker = Add<ColorPicker> ();
			picker.receiver = receiver.gameObject;
			return picker;
		});
		Run (0.1f);
		foreach (ColorPicker picker in pickers) {
			// Each picker first reads red from its receiver, then sets blue on it.
			Assert.Equal (red, picker.color);
			picker.SelectColor (blue);
		}
		Assert.Equal (blue, camera.backgroundColor);
		Assert.Equal (blue, renderer.material.color);
		// The renderer's own material turns blue while the shared one stays red, so only this
		// renderer's instance is expected to change.
		Assert.Equal (red, shared.color);
		Assert.Equal (blue, smoke.material.GetColor ("_TintColor"));
		// The demo component's two drawn labels are checked through EngineStandIn.Labels.
		Assert.Equal (new[] { "Copyright (C) Alex Sample", "Website http://alexsample.example" }, EngineStandIn.Labels);
	}

	[Fact]
	public void InterstitialShowsOnlyOnceLoadedAndBannerShows () {
		GoogleAdMobTest ads = Add<GoogleAdMobTest> ();
		Run (0.1f);
		// ShowAd before any request shows nothing. After RequestInterstitial it shows one ad, and
		// each of the three AdInitializer calls shows another, for 4 in all.
		ads.ShowAd ();
		Assert.Equal (0, InterstitialAd.ShowCount);
		ads.RequestInterstitial ();
		ads.ShowAd ();
		Assert.Equal (1, InterstitialAd.ShowCount);
		AdInitializer.ShowGameCompleteScreenAdd ();
		AdInitializer.ShowGameFaillScreenAdd ();
		AdInitializer.ShowBackToMainMenuScreenAdd ();
		Assert.Equal (4, InterstitialAd.ShowCount);
		ads.RequestBanner ();
		ads.ShowBanner ();
		Assert.Equal (1, BannerView.ShowCount);
	}

	[Fact]
	public void RingCounterHiddenUnlessFreePlay () {
		foreach (bool freePlay in new[] { false, true }) {
			// The free play flag is static, so each pass sets it before its manager starts, and
			// the test clears it at the end for later tests.
			FreePlayModeManagerScript.isFreePlayMode = freePlay;
			FreePlayModeManagerScript manager = Add<FreePlayModeManagerScript> ();
			manager.ringCounter = Obj ();
			Run (0.1f);
			Assert.Equal (freePlay, manager.ringCounter.activeSelf);
		}
		FreePlayModeManagerScript.isFreePlayMode = false;
	}

	[Fact]
	public void GreenAndSnowOptionsShowWhichIsSelected () {
		GreenSelectedImage options = Add<GreenSelectedImage> ();
		options.SelectedGreen = Obj (active: false);
		options.unSelectedGreen = Obj ();
		// The two methods swap which of the selected and unselected images is shown.
		options.SelectedGreenFunction ();
		Assert.True (options.SelectedGreen.activeSelf && !options.unSelectedGreen.activeSelf);
		options.SelectedSnowFunction ();
		Assert.True (!options.SelectedGreen.activeSelf && options.unSelectedGreen.activeSelf);
	}

	[Fact]
	public void SpaceSpawnsACubeForceTurnsAndObjectsGetEnabled () {
		CubeTestScript cubes = Add<CubeTestScript> ();
		cubes.gameObject.AddComponent<Animator> ();
		cubes.transform.position = new Vector3 (1, 2, 3);
		cubes.CubeInstant = Obj ("cube");
		ForceTest force = Add<ForceTest> ();
		force.gameObject.AddComponent<Rigidbody> ();
		force.RotateValue = 90;
		GameObjectsForcFullyEnable enabler = Add<GameObjectsForcFullyEnable> ();
		enabler.ObjectsToEnable = Objs (2, false);
		// Before Space is pressed, nothing has been cloned and the objects to enable are still
		// hidden.
		Run (0.2f);
		Assert.Null (GameObject.Find ("cube(Clone)"));
		Assert.False (enabler.ObjectsToEnable [0].activeSelf);
		EngineStandIn.PressKey (KeyCode.Space);
		Run (0.3f);
		// Space clones the cube at the spawner's own position, (1, 2, 3).
		Near (new Vector3 (1, 2, 3), GameObject.Find ("cube(Clone)").transform.position);
		Assert.True (enabler.ObjectsToEnable [0].activeSelf && enabler.ObjectsToEnable [1].activeSelf);
		// After 0.5 s in all, the ForceTest object has turned to 45 degrees, which fits
		// RotateValue 90 per second, and an added force with x between 400 and 500 has been
		// recorded.
		Assert.Equal (45, force.transform.eulerAngles.y, 2);
		Assert.InRange (force.GetComponent<Rigidbody> ().addedForce.x, 400, 500);
	}
}
