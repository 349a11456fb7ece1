// Stand-in for the project's Facebook bridge (not part of the sources): nothing is sent; each call is logged.
using UnityEngine;

public class FBWrapper : MonoBehaviour
{
	public static FBWrapper Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ActivateApp()
	{
		Debug.Log("FBWrapper: ActivateApp");
	}

	public void CallFBFeed()
	{
		Debug.Log("FBWrapper: CallFBFeed");
	}
}
