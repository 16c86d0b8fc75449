/*
 * Moves the game between start, play, game over, continue and title by calling the player car,
 * enemy pool, road scroll, UI and sound managers in order. Other scripts read curGameStae every
 * frame, as the enemy cars do to pause their audio on game over.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public bool devOk = true;
	public CarPlayerController carPlayerController;
	public EnemyCarController enemyCarController;
	public bool popGameOver = false;
	public GAME_STAE curGameStae;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GameStart()
	{
		curGameStae = GAME_STAE.GAME;

		XManager.UI.ShowGame ();
		XManager.UI.conChk = true;

		carPlayerController.Init ();
		// The player car is set up after Init, using the car index held in State.
		carPlayerController.SetPlayerCar (XManager.State.curCarIndex);
		enemyCarController.Init ();
		XManager.Scroll.InitCreateRoad ();
	}

	public void GameRestart()
	{
		curGameStae = GAME_STAE.GAME;
		popGameOver = false;
		XManager.UI.conChk = true;
		XManager.UI.HideGameOver ();

		carPlayerController.Init ();
		// The car is reapplied on restart only while devOk is set.
		if (devOk) {
			carPlayerController.SetPlayerCar (XManager.State.curCarIndex);
		}
		enemyCarController.Init ();

		// The old road is cleared before a new one is built.
		XManager.Scroll.ClearRoad ();
		XManager.Scroll.InitCreateRoad ();

		XManager.Sound.GameSound ();
	}

	public void GameContinueAD()
	{
		UnityADManager.Instance.ShowRewardedAd ();
	}

	public void GameContinue()
	{
		curGameStae = GAME_STAE.GAME;

		popGameOver = false;
		// conChk is set false here and true on start and restart.
		XManager.UI.conChk = false;
		XManager.UI.HideGameOver ();

		carPlayerController.Carcontinue ();

		// Resumes the road scroll that GameOver stopped.
		XManager.Scroll.scrollOk = true;

		XManager.Sound.GameSound ();
	}

	public void Back2Title()
	{
		popGameOver = false;
		XManager.UI.HideGameOver ();

		XManager.Scroll.ClearRoad ();

		XManager.UI.ShowTitle ();
	}

	public void GameOver()
	{
		curGameStae = GAME_STAE.GAME_OVER;

		popGameOver = true;
		XManager.Scroll.scrollOk = false;
		XManager.UI.ShowGameOver();

		XManager.Sound.GameSoundStop ();
	}
}
