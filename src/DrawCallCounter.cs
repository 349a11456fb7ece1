/*
 * Each frame, counts the scene GameObjects whose Renderer is visible to any camera and shows that
 * count in TextColor on the attached GUIText; if there is no GUIText, it logs once and disables
 * itself.
 */
using UnityEngine;

[AddComponentMenu("BrateVo/Counters/DrawCall Counter")]
public class DrawCallCounter : MonoBehaviour {
	
	int drawcalls;
	GameObject[] allObjects ;
	public Color TextColor;

	void Start()
	{
		if (!guiText)
		{
			Debug.Log("Utility DrawCall Counter needs a GUIText component!");
			enabled = false;
			return;
		}
	}
	
	void Update()
	{
		allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		foreach (GameObject gameObj in allObjects){
			Renderer r = gameObj.GetComponent<Renderer>();
			if (r!=null && r.isVisible){
				drawcalls++;
			}
		}
		guiText.material.color = TextColor;
		guiText.text = "DrawCalls - " + drawcalls;
		drawcalls = 0;
	}
}
