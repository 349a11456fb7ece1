/*
 * Picks the games-services client for the current run: the dummy client inside the Unity editor
 * and the Android client in a built player.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}
