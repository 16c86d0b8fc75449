using UnityEngine;

/// <summary>
/// Reports the best distance to the leaderboard.
/// </summary>
public class GPGsManager : MonoBehaviour {
	public string leaderBoardId;

	public void SetLeaderBoard () {
		Social.ReportScore ((long)XManager.State.hiDistance, leaderBoardId, success => Debug.Log ("Leaderboard report : " + success));
	}
}
