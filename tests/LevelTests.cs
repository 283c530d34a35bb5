using UnityEngine;
using Xunit;

public class LevelTests : Scene {
	[Fact]
	public void LevelStartShowsChosenLevelVehicleAndLabels () {
		PlayerPrefs.SetInt ("Coins", 30);
		GameplayController gc = Level (3, car: 1);
		gc.levelsInofArray [3].haveAnimation = true;
		EngineStandIn.Step (0.1f);
		Assert.True (gc.LevelsArray [3].activeSelf);
		Assert.True (gc.LevelsArray [0] == null && gc.LevelsArray [4] == null);
		Assert.Same (gc.levelsInofArray [3], gc.SelectedLevelInfo);
		Assert.Equal (new[] { false, true, false }, System.Array.ConvertAll (gc.CarsArray, c => c.activeSelf));
		Assert.True (gc.Environments [1].activeSelf);
		Assert.False (gc.Environments [0].activeSelf);
		Assert.False (gc.Canvas.activeSelf);
		Assert.Equal ("help 3", gc.HelpText.text);
		Assert.Equal ("help 3", gc.DescriptionText.text);
		Assert.Equal ("60", gc.TotalTimeLabel.text);
		Assert.Equal ("30", gc.UserCoins.text);
		Assert.True (gc.CoinsBox.activeSelf);
		Assert.Same (gc.CarsArray [1].transform, Object.FindObjectOfType<CamSmoothFollow> ().target);

		EngineStandIn.Reset ();
		gc = Level (2);
		EngineStandIn.Step (0.1f);
		Assert.False (gc.CoinsBox.activeSelf);
		Assert.True (gc.StarBox.activeSelf);
		Assert.True (gc.Canvas.activeSelf);
	}
}
