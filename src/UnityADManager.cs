using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Interstitial ad at game over, and the rewarded ad that lets a run continue.
/// </summary>
public class UnityADManager : MonoBehaviour {
	public static UnityADManager Instance {
		get; set;
	}

	public GPGsManager gPGsManager;
	public string rewardedPlacementId = "rewardedVideo";

	void Awake () {
		Instance = this;
	}

	public void GameOverAD () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}

	/// <summary>
	/// Hides the continue button when no rewarded ad is ready.
	/// </summary>
	public void ShowRewardedAdCHK () {
		if (!Advertisement.IsReady (rewardedPlacementId)) {
			XManager.UI.continueBtn.SetActive (false);
		}
	}

	public void ShowRewardedAd () {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show (rewardedPlacementId, options);
	}

	/// <summary>
	/// Only a finished ad continues the run; skipped or failed leaves the game-over popup up.
	/// </summary>
	void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			XManager.Game.GameContinue ();
		}
	}
}
