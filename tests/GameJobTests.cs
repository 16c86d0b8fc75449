/*
 * Each test launches the game scene through Play, drives it with script words such as "click",
 * "frames", "swipe", "drag" and "key", and checks game state, UI, sounds and PlayerPrefs.
 * Launch(fresh: false) starts on the PlayerPrefs already stored, which is how the tests that call
 * DeleteAll and then set keys stage saved progress. Play.Printed collects printed text, so ad,
 * leaderboard and activity messages can be matched. SpecialCarsOut and ChildrenNamed count the
 * active special cars and the road tiles under the stage, and GameRuleTests reuses SpecialCarsOut.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game scene, driven as the example drives it.
/// </summary>
public class GameJobTests
{
	[Fact]
	public void LaunchShowsTheTitleWithSavedProgress()
	{
		// DeleteAll comes first so keys from earlier tests cannot reach this launch.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("CarIndex", 2);
		PlayerPrefs.SetFloat("MyDistance", 456f);
		PlayerPrefs.SetInt("SoundOnOff", 1);
		GameScene scene = Play.Launch(fresh: false);

		// A stored SoundOnOff of 1 comes up as sound off, and the stored best distance shows as
		// "456 M".
		Assert.Equal(GAME_STAE.TITLE, scene.game.curGameStae);
		Assert.True(scene.ui.panelTitle.activeSelf);
		Assert.False(scene.ui.gameStage.activeSelf);
		Assert.Equal("456 M", scene.ui.bestTxt.text);
		Assert.Equal("player car 2", scene.title.carImage.sprite.name);
		Assert.Equal("sound off", scene.ui.ImageSound.sprite.name);
		// dtSmork03 has restarted once by the end of the launch.
		Assert.Equal(1, scene.title.dtSmork03.restarts);
	}

	[Fact]
	public void SoundOnOffIsKeptAcrossLaunches()
	{
		// Clicking sound pauses the AudioListener and saves the choice, so the next launch with
		// fresh: false starts paused too.
		GameScene scene = Play.Launch().Run("click sound");
		Assert.True(AudioListener.pause);
		Assert.Equal("sound off", scene.ui.ImageSound.sprite.name);

		scene = Play.Launch(fresh: false);
		Assert.True(AudioListener.pause);
		scene.Run("click sound");
		Assert.False(AudioListener.pause);
		Assert.Equal("sound on", scene.ui.ImageSound.sprite.name);
	}

	[Fact]
	public void PickerOpensOnTheCurrentCarAndSnapsToTheSwipedOne()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("CarIndex", 3);
		PlayerPrefs.SetInt("GetCar3", 1);
		PlayerPrefs.SetInt("MyMileage", 12);
		// Car 3 is owned, so the picker opens on it with no buy button; car 4 is not owned, so its
		// button stays off.
		GameScene scene = Play.Launch(fresh: false).Run("click cars", "frames 30");
		Assert.Equal("12", scene.ui.mileTxt.text);
		Assert.Equal("Red Fox", scene.picker.carName.text);
		Assert.False(scene.picker.buybtn.gameObject.activeSelf);
		Assert.True(scene.picker.bttn[3].interactable);
		Assert.False(scene.picker.bttn[4].interactable);

		// Cars sit 300 apart, so the panel's x is -300 times the index: -1200 is car 4. Its price
		// of 20 is more than the 12 mileage, so the buy button shows but stays off. curCarIndex
		// stays 3 because browsing does not choose a car.
		scene.Run("swipe -250", "frames 60");
		Assert.Equal(-1200f, scene.picker.panel.anchoredPosition.x);
		Assert.Equal("Yellow Cab", scene.picker.carName.text);
		Assert.Equal("20", scene.picker.oilPoint.text);
		Assert.True(scene.picker.buybtn.gameObject.activeSelf);
		Assert.False(scene.picker.buybtn.interactable);
		Assert.Equal(3, scene.state.curCarIndex);

		// Swiping back by 300 returns one car, to car 3.
		scene.Run("swipe 300", "frames 60");
		Assert.Equal("Red Fox", scene.picker.carName.text);
		Assert.Equal(3, scene.state.curCarIndex);
	}

	[Fact]
	public void BuyingACarPaysItsPriceInMileage()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("MyMileage", 50);
		// "goto" counts from one, so "goto 5" shows car 4, the Yellow Cab.
		GameScene scene = Play.Launch(fresh: false).Run("click cars", "frames 30", "goto 5", "frames 60");
		Assert.Equal("Yellow Cab", scene.picker.carName.text);

		// Buying pays 50 - 20 = 30, marks car 4 as owned both in state and as GetCar4, and makes
		// it the current car.
		scene.Run("click buy", "frames 30");
		Assert.Equal(30, scene.state.curMileage);
		Assert.Equal("30", scene.ui.mileTxt.text);
		Assert.Equal(1, scene.state.getCar[4]);
		Assert.True(scene.picker.bttn[4].interactable);
		Assert.False(scene.picker.buybtn.gameObject.activeSelf);
		Assert.Equal(4, scene.state.curCarIndex);
		Assert.Equal(1, PlayerPrefs.GetInt("GetCar4"));
	}

	[Fact]
	public void PickingAnOwnedCarGoesBackToTheTitleWithIt()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("GetCar6", 1);
		// Clicking an owned car chooses it, saves CarIndex and closes the picker.
		GameScene scene = Play.Launch(fresh: false).Run("click cars", "frames 30", "click car 6");
		Assert.True(scene.ui.panelTitle.activeSelf);
		Assert.False(scene.ui.panelSelectCars.activeSelf);
		Assert.Equal("player car 6", scene.title.carImage.sprite.name);
		Assert.Equal(6, PlayerPrefs.GetInt("CarIndex"));
	}

	[Fact]
	public void StartBeginsARunWithTheCurrentCarTrafficAndRoad()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("CarIndex", 5);
		PlayerPrefs.SetInt("GetCar5", 1);
		GameScene scene = Play.Launch(fresh: false).Run("click start");

		Assert.Equal(GAME_STAE.GAME, scene.game.curGameStae);
		Assert.True(scene.ui.panelGame.activeInHierarchy);
		Assert.False(scene.ui.panelTitle.activeSelf);
		Assert.Equal("player car 5", scene.player.GetComponent<SpriteRenderer>().sprite.name);
		// Only traffic slots 0 to 3 get traffic sprites at the start; special slots 4 to 6 stay
		// off, and three road tiles are cloned under the stage.
		for (int i = 0; i < 4; i++)
			Assert.StartsWith("traffic car ", scene.enemies.enemyCar[i].GetComponent<SpriteRenderer>().sprite.name);
		for (int i = 4; i < 7; i++)
			Assert.False(scene.enemies.enemyCar[i].gameObject.activeSelf);
		Assert.Equal(3, scene.scroll.gameStage.ChildrenNamed("(Clone)"));
		Assert.True(scene.sound.audioSourceStart.isPlaying);
		Assert.True(scene.sound.audioSourceGame.isPlaying);
	}

	[Fact]
	public void RoadScrollsAndDistanceCounts()
	{
		// Escape opens the exit popup, which stops time, so the distance holds still while it is
		// read against the text.
		GameScene scene = Play.Started().Run("frames 120", "key escape", "frames 1");
		float distance = scene.scroll.roadDistance;
		Assert.True(distance > 0f);
		// Distance shows with N0 and " M", and speed as scrollSpeed times 20 with " Km", so a
		// scrollSpeed of 5 reads "100 Km".
		Assert.Equal(string.Format("{0:N0}", distance) + " M", scene.ui.curDistance.text);
		Assert.Equal(string.Format("{0:f0}", scene.scroll.scrollSpeed * 20) + " Km", scene.ui.curSpeed.text);

		// The second escape closes the popup and resumes play; over 600 frames, tiles past tile 2
		// are placed while only three exist at once.
		scene.Run("key escape", "frames 600");
		Assert.True(scene.scroll.roadDistance > distance);
		Assert.Equal(3, scene.scroll.gameStage.ChildrenNamed("(Clone)"));
		Assert.True(scene.scroll.scrollTile > 2);
	}

	[Fact]
	public void DraggingSteersAndLightsTheArrow()
	{
		// A rightward drag from 100 to 200 lights the right arrow at alpha 0.8 and dims the left
		// one to 0.2.
		GameScene scene = Play.Started().Run("drag 100 200");
		Assert.Equal(0.8f, scene.input.rImg.color.a);
		Assert.Equal(0.2f, scene.input.lImg.color.a);
		scene.Run("frames 30");
		Assert.True(scene.player.transform.position.x > 1f);

		// Dragging left holds the car against its left edge at x -1.8.
		scene.Run("release", "drag 300 100", "frames 120");
		Assert.Equal(0.8f, scene.input.lImg.color.a);
		Assert.Equal(-1.8f, scene.player.transform.position.x);

		// Release clears dir and dims the arrow again.
		scene.Run("release");
		Assert.Equal(0f, scene.player.dir);
		Assert.Equal(0.2f, scene.input.lImg.color.a);
	}

	[Fact]
	public void SpeedReachesTheJumpGateAndAJumpClearsCars()
	{
		// Before scrollSpeed reaches jumpSpeed, the jump click is ignored and both the button and
		// the sign stay off.
		GameScene scene = Play.Started().Run("click jump");
		Assert.False(scene.player.jumped);
		Assert.False(scene.input.btnJump.interactable);
		Assert.False(scene.ui.jumpOk.gameObject.activeSelf);

		scene.Run("frames 240");
		Assert.True(scene.scroll.scrollSpeed >= scene.player.jumpSpeed);
		Assert.True(scene.ui.jumpOk.gameObject.activeSelf);
		Assert.True(scene.input.btnJump.interactable);

		// A crash while jumped does not end the run, and the jump is over 60 frames later.
		scene.Run("click jump").Crash();
		Assert.True(scene.player.jumped);
		Assert.Equal(GAME_STAE.GAME, scene.game.curGameStae);
		scene.Run("frames 60");
		Assert.False(scene.player.jumped);
	}

	[Fact]
	public void TrafficFallsRespawnsAndFollowsTheRoadAfterAWall()
	{
		GameScene scene = Play.Launch().Run("click start");
		Transform car = scene.enemies.enemyCar[1];
		float y = car.localPosition.y;
		scene.Frames(1);
		// Traffic drops carSpeed / speed / 60 each frame, compared to 4 decimal places.
		Assert.Equal(y - scene.player.carSpeed / scene.player.speed / 60f, car.localPosition.y, 4);

		// Below -14.5 the car respawns at the top and takes its scale and weight from its data
		// row. "traffic car " has 12 characters, so Substring(12) of "traffic car 3" gives row 3.
		car.localPosition = new Vector3(0f, -14.5f, 0f);
		scene.Frames(1);
		Assert.True(car.localPosition.y > -0.1f);
		EnemyCarData row = DataManager.Instance.EnemyCarDatas[int.Parse(car.GetComponent<SpriteRenderer>().sprite.name.Substring(12))];
		Assert.Equal(row.scaleY, car.localScale.y);
		Assert.Equal(row.weight, car.GetComponent<EnemyCarInfo>().weight);

		// At x 2.3 the car hits the wall, and from then on it falls at the road's scrollSpeed / 60
		// each frame.
		car.localPosition = new Vector3(2.3f, -3f, 0f);
		scene.Frames(1);
		Assert.True(car.GetComponent<EnemyCar>().wallCrash);
		y = car.localPosition.y;
		scene.Frames(1);
		Assert.Equal(y - scene.scroll.scrollSpeed / 60f, car.localPosition.y, 4);
	}

	[Fact]
	public void ASpecialCarWaveComesPast7000M()
	{
		GameScene scene = Play.Started();
		// 6990 m brings no special car; 7001 m brings one and tints the road's red to 228/255.
		scene.scroll.roadDistance = 6990f;
		scene.Frames(1);
		Assert.Equal(0, SpecialCarsOut(scene));

		scene.scroll.roadDistance = 7001f;
		scene.Frames(1);
		Assert.Equal(1, SpecialCarsOut(scene));
		Assert.Equal(228f / 255f, scene.baseRoad.material.color.r);
	}

	[Fact]
	public void ACrashEndsTheRunWithThePopupMileageAndRecord()
	{
		GameScene scene = Play.Started();
		// At 3500 m the run pays 3 mileage. With no earlier best it is a new record, and the
		// leaderboard gets the distance cut to whole metres.
		scene.scroll.roadDistance = 3500f;
		string printed = Play.Printed(() => scene.Crash());

		Assert.Equal(GAME_STAE.GAME_OVER, scene.game.curGameStae);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(scene.ui.popGameOver.activeSelf);
		Assert.Contains("[ad] video shown", printed);
		Assert.Contains("[leaderboard] best-distance <- " + (long)scene.scroll.roadDistance, printed);
		Assert.Equal(string.Format("{0:N0}", scene.scroll.roadDistance) + " M", scene.ui.endDistance.text);
		Assert.Equal("3", scene.ui.mileage.text);
		Assert.True(scene.ui.newRecTxt.activeSelf);
		Assert.True(scene.ui.continueBtn.activeSelf);
		Assert.False(scene.sound.audioSourceGame.isPlaying);
		Assert.Equal(3, PlayerPrefs.GetInt("MyMileage"));
		Assert.Equal(scene.scroll.roadDistance, PlayerPrefs.GetFloat("MyDistance"));
	}

	[Fact]
	public void ContinueAfterTheRewardedAdResumesTheSameRunOnce()
	{
		// Continue restarts the car at startSpeed but keeps the distance, which goes on growing.
		GameScene scene = Play.Started().Run("frames 120");
		scene.Crash();
		float distance = scene.scroll.roadDistance;
		scene.Run("click continue");
		Assert.Equal(GAME_STAE.GAME, scene.game.curGameStae);
		Assert.False(scene.ui.popGameOver.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(scene.scroll.roadDistance > distance);
		Assert.Equal(scene.player.startSpeed, scene.player.carSpeed, 1);

		// The second crash of the same run gets no continue button.
		scene.Run("frames 60").Crash(1);
		Assert.False(scene.ui.continueBtn.activeSelf);
	}

	[Fact]
	public void NoContinueButtonWithoutARewardedAd()
	{
		GameScene scene = Play.Started();
		// With no rewarded ad ready there is no continue button, and clicking continue leaves the
		// game over in place.
		UnityEngine.Advertisements.Advertisement.ready = false;
		scene.Crash().Run("click continue");
		Assert.False(scene.ui.continueBtn.activeSelf);
		Assert.Equal(GAME_STAE.GAME_OVER, scene.game.curGameStae);
	}

	[Fact]
	public void RestartBeginsANewRun()
	{
		// Restart brings the distance back under 2 m and rebuilds three tiles.
		GameScene scene = Play.Started().Run("frames 120").Crash().Run("click restart", "frames 1");
		Assert.Equal(GAME_STAE.GAME, scene.game.curGameStae);
		Assert.False(scene.ui.popGameOver.activeSelf);
		Assert.True(scene.scroll.roadDistance < 2f);
		Assert.Equal(3, scene.scroll.gameStage.ChildrenNamed("(Clone)"));
		Assert.True(scene.ui.conChk);
	}

	[Fact]
	public void HomeGoesBackToTheTitle()
	{
		// Home clears the road tiles and undoes the game-over pause.
		GameScene scene = Play.Started().Crash().Run("click home");
		Assert.Equal(GAME_STAE.TITLE, scene.game.curGameStae);
		Assert.True(scene.ui.panelTitle.activeSelf);
		Assert.False(scene.ui.gameStage.activeSelf);
		Assert.Equal(0, scene.scroll.gameStage.ChildrenNamed("(Clone)"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BackKeyOpensTheExitPopupAndYesSavesAndLeaves()
	{
		// Each escape toggles the exit popup, and time between 0 and 1.
		GameScene scene = Play.Started().Run("key escape");
		Assert.True(scene.exitPopup.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		scene.Run("key escape");
		Assert.False(scene.exitPopup.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		scene.state.curMileage = 77;
		// Exit-yes saves the mileage before quitting, so 77 reaches PlayerPrefs.
		string printed = Play.Printed(() => scene.Run("key escape", "click exit-yes"));
		Assert.Contains("currentActivity.finish()", printed);
		Assert.True(Host.quit);
		Assert.Equal(77, PlayerPrefs.GetInt("MyMileage"));
	}

	[Fact]
	public void RateGivesMileageAndFacebookOpensItsLink()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("ShowRateOk", 1);
		// A stored ShowRateOk of 1 shows the rate button at game over; rating adds 20 mileage and
		// hides the button.
		GameScene scene = Play.Started(fresh: false).Crash();
		Assert.True(scene.ui.rateBtn.activeSelf);
		string printed = Play.Printed(() => scene.Run("click rate"));
		Assert.Contains("https://example.com/rate", printed);
		Assert.Equal(20, scene.state.curMileage);
		Assert.False(scene.ui.rateBtn.activeSelf);

		scene.Run("click home");
		Assert.Contains("https://example.com/facebook", Play.Printed(() => scene.Run("click facebook")));
	}

	[Fact]
	public void ProgressIsKeptAcrossLaunches()
	{
		GameScene scene = Play.Launch();
		scene.state.curMileage = 40;
		scene.state.getCar[9] = 1;
		scene.state.curCarIndex = 9;
		scene.state.hiDistance = 250f;
		scene.state.curRateOk = false;
		// Quitting saves what state holds, so the next launch with fresh: false reads it back, the
		// sound setting included.
		scene.Run("click sound", "quit");
		Assert.True(Host.quit);

		scene = Play.Launch(fresh: false);
		Assert.Equal(40, scene.state.curMileage);
		Assert.Equal(1, scene.state.getCar[9]);
		Assert.Equal(9, scene.state.curCarIndex);
		Assert.Equal("250 M", scene.ui.bestTxt.text);
		Assert.False(scene.state.SoundOnOff);
		Assert.False(scene.state.curRateOk);
	}

	internal static int SpecialCarsOut(GameScene scene)
	{
		// Slots 4 to 6 of enemyCar are the special cars; slots 0 to 3 are traffic.
		int count = 0;
		for (int i = 4; i < 7; i++)
			count += scene.enemies.enemyCar[i].gameObject.activeSelf ? 1 : 0;
		return count;
	}
}

static class StageQueries
{
	/// <summary>
	/// How many direct children of the stage carry the name part (road tiles end in "(Clone)").
	/// </summary>
	public static int ChildrenNamed(this Transform stage, string part)
	{
		int count = 0;
		// Counts only direct children of stage, scanning every Host object.
		foreach (GameObject o in Host.Objects)
			count += o.transform.parent == stage && o.name.Contains(part) ? 1 : 0;
		return count;
	}
}
