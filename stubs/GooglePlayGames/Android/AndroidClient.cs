// Stand-in for Google Play Games' AndroidClient: no Play services here, so it behaves as the DummyClient stand-in: nobody is signed in, calls are logged.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android
{
	public class AndroidClient : DummyClient
	{
	}
}
