// Stand-in for the Tapjoy plug-in: no offer network is reached; the connect request is only logged.
using System.Collections.Generic;
using UnityEngine;

public static class TapjoyPlugin
{
	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags)
	{
		Debug.Log("TapjoyPlugin: RequestTapjoyConnect " + appId);
	}
}
