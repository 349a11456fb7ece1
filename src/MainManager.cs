/*
 * Turns on each loader in EnableList one after another, checking every 0.1 s and waiting for each
 * to report IsLoaded before moving on; it then reports itself loaded, and an empty list finishes
 * at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainManager : MyLoader {

	public List<MyLoader> EnableList;

	protected int index = 0;

	void Start () {
		StartCoroutine ("LoadObject");
	}

	IEnumerator LoadObject()
	{
		if(index >= EnableList.Count) {
			Debug.Log("* *  MainManager Complete  * * ");

			IsLoaded = true;
			yield break;
		}

		if(!EnableList[index].gameObject.activeInHierarchy)
		{
			EnableList[index].gameObject.SetActive(true);
			Debug.Log("MainManager Enabled - " + EnableList[index].gameObject.name);
		}

		if(EnableList[index].IsLoaded)
		{
			Debug.Log("MainManager LoadComplete - " + EnableList[index].gameObject.name);
			index++;
		}

		yield return 	new WaitForSeconds(0.1f);
		StartCoroutine 	("LoadObject");
	}
}
