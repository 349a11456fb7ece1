// Stand-in for Google Play Games' IPlayGamesClient: the sign-in, leaderboard and achievement calls the game makes.
using System;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback, bool silent);
		bool IsAuthenticated();
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void ShowLeaderboardUI(string leaderboardId);
	}
}
