// Stand-in for Google Play Games' AndroidClient: no Play services here, so nobody is signed in; every call is logged and callbacks get false.
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback, bool silent)
		{
			Debug.Log("AndroidClient: Authenticate - nobody is signed in");
			if (callback != null) callback(false);
		}

		public bool IsAuthenticated()
		{
			Debug.Log("AndroidClient: IsAuthenticated false");
			return false;
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			Debug.Log("AndroidClient: SubmitScore " + leaderboardId + " " + score + " - not signed in");
			if (callback != null) callback(false);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			Debug.Log("AndroidClient: UnlockAchievement " + achievementId + " - not signed in");
			if (callback != null) callback(false);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Debug.Log("AndroidClient: ShowLeaderboardUI " + leaderboardId + " - not signed in");
		}
	}
}
