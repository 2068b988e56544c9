using UnityEngine;

/// <summary>
/// Achievements and the leaderboard, through UnityEngine's Social (Google Play Games on the
/// device). Social reports a failure through the callback when nobody is signed in.
/// </summary>
public static class PlayServicesManager
{
	/// <summary>
	/// An achievement is unlocked by reporting it 100% complete.
	/// </summary>
	public static void UnlockAchievement(string achievementId)
	{
		Social.ReportProgress(achievementId, 100.0, (bool success) => {
			Debug.Log("Achievement " + achievementId + " unlocked : " + success);
		});
	}

	public static void SubmitScore(int score, string leaderboardId)
	{
		Social.ReportScore(score, leaderboardId, (bool success) => {
			Debug.Log("Score " + score + " submitted to " + leaderboardId + " : " + success);
		});
	}

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public static void ShowAchievement()
	{
		Social.ShowAchievementsUI();
	}
}
