using UnityEngine;

/// <summary>
/// On an enemy car: touching the player's car while it is not jumping ends the run, once.
/// </summary>
public class CarCrash : MonoBehaviour {
	public bool crashCheck;

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "Player" && !crashCheck && !XManager.Game.carPlayerController.jumped
			&& XManager.Game.curGameStae == GAME_STAE.GAME) {
			crashCheck = true;
			XManager.Game.GameOver ();
		}
	}
}
