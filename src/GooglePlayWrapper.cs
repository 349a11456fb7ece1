/*
 * Wraps the Play Games client as a scene-wide singleton. Awake publishes Instance, and Start
 * fetches the platform client that every public method uses, so none of those methods may run
 * before Start. Only openLeaderboard signs in; the score and achievement calls return early when
 * not signed in.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Leaderboard and achievements through the Play Games client. Sign-in is tried with the sign-in
/// screen when the leaderboard is opened.
/// </summary>
public class GooglePlayWrapper : MonoBehaviour {

	private const string Leaderboard_ID = "YOUR_LEADERBOARD_ID";

	private const string Achievement_1_ID = "YOUR_ACHIEVEMENT_1_ID";
	private const string Achievement_2_ID = "YOUR_ACHIEVEMENT_2_ID";
	private const string Achievement_3_ID = "YOUR_ACHIEVEMENT_3_ID";
	private const string Achievement_4_ID = "YOUR_ACHIEVEMENT_4_ID";
	private const string Achievement_5_ID = "YOUR_ACHIEVEMENT_5_ID";

	// A score reaching a milestone unlocks the achievement beside it.
	private int[] Achievement_Scores = { 1000, 5000, 10000, 25000, 50000 };
	private string[] Achievement_IDs = { Achievement_1_ID, Achievement_2_ID, Achievement_3_ID, Achievement_4_ID, Achievement_5_ID };

	private IPlayGamesClient mClient;

	public static GooglePlayWrapper Instance;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		mClient = PlayGamesClientFactory.GetPlatformPlayGamesClient();
	}

	public void openLeaderboard()
	{
		if(mClient.IsAuthenticated())
		{
			mClient.ShowLeaderboardUI(Leaderboard_ID);
			return;
		}

		// A failed sign-in shows and logs nothing.
		mClient.Authenticate(delegate(bool success) {
			if(success)
				mClient.ShowLeaderboardUI(Leaderboard_ID);
		}, false);
	}

	public void submitScore(int score)
	{
		if(!mClient.IsAuthenticated())
		{
			Debug.Log("GooglePlayWrapper : Not Signed In, Score Not Submitted");
			return;
		}

		mClient.SubmitScore(Leaderboard_ID, score, delegate(bool success) {
			Debug.Log("GooglePlayWrapper : Score Submitted " + success);
		});
	}

	public void sumbitScoreForAchievements(int score)
	{
		if(!mClient.IsAuthenticated())
			return;

		// Each call unlocks again every milestone the score reaches: a score of 12000 unlocks the
		// first three (1000, 5000, 10000). Scores and IDs pair by index, so both arrays must keep
		// the same length and order.
		for(int i = 0; i < Achievement_Scores.Length; i++)
		{
			if(score >= Achievement_Scores[i])
			{
				mClient.UnlockAchievement(Achievement_IDs[i], delegate(bool success) {
					Debug.Log("GooglePlayWrapper : Achievement Unlocked " + success);
				});
			}
		}
	}
}
