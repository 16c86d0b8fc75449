/*
 * Pins down the numbers behind the game jobs: mileage tiers and the record bonus, and when the
 * rate and buy buttons show. It also covers how the picker snaps and wraps, which road rows are
 * placed and flagged, and the special-car wave cycle. The rest covers the pause kept under the
 * exit popup, the inverted stored flags and a double hit counted once. Each test drives a launched
 * scene as GameJobTests does, setting fields or PlayerPrefs directly to reach a case.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game jobs rest on.
/// </summary>
public class GameRuleTests
{
	[Fact]
	public void MileageIsTieredByDistanceFromEachTierEdge()
	{
		GameScene scene = Play.Started();
		(float distance, string mileage)[] runs = { (3500f, "3"), (5999f, "5"), (8000f, "9"), (12000f, "19"), (15000f, "29") };
		foreach (var run in runs)
		{
			scene.scroll.roadDistance = run.distance;
			scene.game.GameOver();
			Assert.Equal(run.mileage, scene.ui.mileage.text);
			scene.game.GameRestart();
		}
		Assert.Equal(65, scene.state.curMileage);
	}

	[Fact]
	public void ANewRecordAfterAContinueEarnsTheBonus()
	{
		GameScene scene = Play.Started();
		scene.scroll.roadDistance = 2500f;
		// The first crash at 2500 m pays 2 with no bonus.
		scene.Crash();
		Assert.False(scene.ui.bonusTxt.activeSelf);
		Assert.Equal("2", scene.ui.mileage.text);

		scene.Run("click continue");
		scene.scroll.roadDistance = 4500f;
		// After a continue, the 4500 m crash is a new record with the bonus and pays 14, so the
		// mileage is 2 + 14 = 16.
		scene.Crash(1);
		Assert.True(scene.ui.newRecTxt.activeSelf);
		Assert.True(scene.ui.bonusTxt.activeSelf);
		Assert.Equal("14", scene.ui.mileage.text);
		Assert.Equal(16, scene.state.curMileage);
	}

	[Fact]
	public void TheRateButtonShowsForAnotherCarPast100MOrOnceOfferedUntilRated()
	{
		GameScene scene = Play.Started();
		scene.scroll.roadDistance = 500f;
		// Car 0 at 500 m shows no rate button; the second launch uses owned car 2, and it does.
		scene.Crash();
		Assert.False(scene.ui.rateBtn.activeSelf);

		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("CarIndex", 2);
		PlayerPrefs.SetInt("GetCar2", 1);
		scene = Play.Started(fresh: false);
		scene.scroll.roadDistance = 500f;
		scene.Crash();
		Assert.True(scene.ui.rateBtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowRateOk"));

		// ShowRateOk stays 1 from the last launch, but a stored RateOk of 1 hides the button.
		PlayerPrefs.SetInt("CarIndex", 0);
		PlayerPrefs.SetInt("RateOk", 1);
		scene = Play.Started(fresh: false).Crash();
		Assert.False(scene.ui.rateBtn.activeSelf);
	}

	[Fact]
	public void ACarCanBeBoughtOnlyWhenItsPriceIsBelowTheMileage()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("MyMileage", 20);
		GameScene scene = Play.Launch(fresh: false).Run("click cars", "frames 30", "goto 5", "frames 60");
		Assert.Equal("20", scene.picker.oilPoint.text);
		// A price of 20 against a mileage of 20 is not below it, so the button is off and BuyCar
		// changes nothing; 21 turns the button on after one frame.
		Assert.False(scene.picker.buybtn.interactable);
		scene.picker.BuyCar();
		Assert.Equal(20, scene.state.curMileage);
		Assert.Equal(0, scene.state.getCar[4]);

		scene.state.curMileage = 21;
		scene.Run("frames 1");
		Assert.True(scene.picker.buybtn.interactable);
	}

	[Fact]
	public void ThePickerSnapsToTheNearestCarAndWrapsRoundTheRing()
	{
		// A swipe of 120 is nearer car 0 than car 1, so the picker snaps back to x 0.
		GameScene scene = Play.Launch().Run("click cars", "frames 30", "swipe 120", "frames 60");
		Assert.Equal(0f, scene.picker.panel.anchoredPosition.x);
		Assert.Equal("Starter", scene.picker.carName.text);

		scene.Run("swipe 300", "frames 60");
		// Swiping right from the first car wraps to the last one, moving button 23 to -300, left
		// of car 0.
		Assert.Equal("Legend", scene.picker.carName.text);
		Assert.Equal(-300f, scene.picker.bttn[23].GetComponent<RectTransform>().anchoredPosition.x);

		scene.Run("goto 1", "frames 60");
		Assert.Equal("Starter", scene.picker.carName.text);
	}

	[Fact]
	public void RoadTilesFollowTheMapRowsRestartFromRow3AndWarnOnFlaggedRows()
	{
		GameScene scene = Play.Started();
		List<string> placed = new List<string>();
		int tile = -1;
		// Records each scrollTile value seen at a frame, with "!" while the warning icon shows.
		// Tile 1 never appears as placed, and tiles 3 and 6 carry the warning.
		while (placed.Count < 9)
		{
			scene.Frames(1);
			if (scene.scroll.scrollTile != tile)
			{
				tile = scene.scroll.scrollTile;
				placed.Add(tile + (scene.scroll.warningIcon.activeSelf ? "!" : ""));
			}
		}
		Assert.Equal(new[] { "0", "2", "3!", "4", "5", "6!", "7", "8", "9" }, placed);
	}

	[Fact]
	public void SpecialCarWavesBringOneCarThenTwoAndCycleTheRoadColour()
	{
		GameScene scene = Play.Started();
		int[] cars = { 1, 1, 1, 1, 2, 2 };
		float[] red = { 228f, 165f, 249f, 186f, 186f, 228f };
		// Each wave comes 3000 m after the last, starting from 7001 m. The special slots are
		// cleared first so only that wave's cars count, and the road's red runs 228, 165, 249,
		// 186, 186, 228.
		for (int wave = 0; wave < cars.Length; wave++)
		{
			for (int i = 4; i < 7; i++)
				scene.enemies.enemyCar[i].gameObject.SetActive(false);
			scene.scroll.roadDistance = 7001f + 3000f * wave;
			scene.Frames(1);
			Assert.Equal(cars[wave], GameJobTests.SpecialCarsOut(scene));
			Assert.Equal(red[wave] / 255f, scene.baseRoad.material.color.r);
		}
	}

	[Fact]
	public void SpecialCarsMoveTheirOwnWayAndSirensPauseAtGameOver()
	{
		GameScene scene = Play.Started();
		Transform police = scene.enemies.enemyCar[5];
		scene.enemies.CallSpSpawn(5);
		// The police car in slot 5 closes on the player by more than 0.9 in 30 frames; the truck
		// in slot 6 climbs.
		float policeGap = (police.position - scene.player.transform.position).magnitude;
		scene.Run("frames 30");
		Assert.True((police.position - scene.player.transform.position).magnitude < policeGap - 0.9f);

		Transform truck = scene.enemies.enemyCar[6];
		scene.enemies.CallSpSpawn(6);
		float truckY = truck.position.y;
		scene.Run("frames 30");
		Assert.True(truck.position.y > truckY);

		scene.enemies.CallSpSpawn(4);
		AudioSource siren = scene.enemies.enemyCar[4].GetComponent<AudioSource>();
		Assert.True(siren.isPlaying);

		// Game over stops the siren after one frame, and continue starts it again.
		scene.Crash();
		scene.Frames(1);
		Assert.False(siren.isPlaying);
		scene.Run("click continue");
		Assert.True(siren.isPlaying);
	}

	[Fact]
	public void TheExitPopupKeepsAGameOverPause()
	{
		// Under a game over, closing the exit popup by escape or by no leaves time at 0.
		GameScene scene = Play.Started().Crash().Run("key escape", "key escape");
		Assert.False(scene.exitPopup.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		scene.Run("key escape", "click exit-no");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void SavedFlagsAreInvertedAndCar0IsAlwaysOwned()
	{
		// A stored GetCar0 of 0 still owns car 0, a stored ShowRateOk of 1 reads as false and a
		// missing RateOk as true. The sound click then saves SoundOnOff 1 for off and RateOk 0 for
		// true.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("GetCar0", 0);
		PlayerPrefs.SetInt("ShowRateOk", 1);
		GameScene scene = Play.Launch(fresh: false);
		Assert.Equal(1, scene.state.getCar[0]);
		Assert.True(scene.state.SoundOnOff);
		Assert.False(scene.state.curShowRateOk);
		Assert.True(scene.state.curRateOk);

		scene.Run("click sound");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("RateOk"));
	}

	[Fact]
	public void TwoCarsHittingAtOnceEndTheRunOnce()
	{
		GameScene scene = Play.Started();
		scene.scroll.roadDistance = 3500f;
		// Car 1 sitting on the player makes two hits in one frame, yet 3500 m pays its 3 mileage
		// only once.
		scene.enemies.enemyCar[1].gameObject.SetActive(true);
		scene.enemies.enemyCar[1].position = scene.player.transform.position;
		scene.Crash();
		Assert.Equal(3, scene.state.curMileage);
		Assert.Equal("3", scene.ui.mileage.text);
	}
}
