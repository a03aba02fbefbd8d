/*
 * Signs the local user in to Unity's Social API at start. Each frame it polls static request flags
 * from GUIButton and scoreBoard, clearing each flag before making the matching call, so each
 * request is sent once. The reported score is the static score that scoreBoard sets.
 */
using UnityEngine;

[System.Serializable]
public class socialScore : MonoBehaviour {
	
	public static int score;
	public string leaderboardID;
	public string achievementID;

	// Use this for initialization
	public virtual void Start () {
		Social.localUser.Authenticate(success => print("signed in: " + success));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (GUIButton.showLadder) {
			GUIButton.showLadder = false;
			Social.ShowLeaderboardUI();
		}
		if (GUIButton.showAchieve) {
			GUIButton.showAchieve = false;
			Social.ShowAchievementsUI();
		}
		if (scoreBoard.reportScoreSocial) {
			scoreBoard.reportScoreSocial = false;
			Social.ReportScore(score, leaderboardID, success => print("score reported: " + success));
		}
		if (GUIButton.UnlockAchiv) {
			GUIButton.UnlockAchiv = false;
			// A progress of 100 reports the achievement as fully complete.
			Social.ReportProgress(achievementID, 100, success => print("achievement reported: " + success));
		}
	}
}
