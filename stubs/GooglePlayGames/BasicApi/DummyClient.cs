// Stand-in for Google Play Games' DummyClient (the editor client): nobody is signed in; every call is logged (with the client's name) and callbacks get false.
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback, bool silent)
		{
			Debug.Log(GetType().Name + ": Authenticate - nobody is signed in");
			if (callback != null) callback(false);
		}

		public bool IsAuthenticated()
		{
			Debug.Log(GetType().Name + ": IsAuthenticated false");
			return false;
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			Debug.Log(GetType().Name + ": SubmitScore " + leaderboardId + " " + score + " - not signed in");
			if (callback != null) callback(false);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			Debug.Log(GetType().Name + ": UnlockAchievement " + achievementId + " - not signed in");
			if (callback != null) callback(false);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Debug.Log(GetType().Name + ": ShowLeaderboardUI " + leaderboardId + " - not signed in");
		}
	}
}
