/*
 * Scrolls the main texture's offset by AnimSpeed per second each frame, so the surface appears to
 * flow.
 */
using UnityEngine;

public class Water_Controller : MonoBehaviour 
{
		public Vector2 AnimSpeed = new Vector2 (1f, 0f); 
		private Vector2 uvOffset = Vector2.zero;

		void LateUpdate()
		{
				uvOffset += (AnimSpeed * Time.deltaTime);
				renderer.material.SetTextureOffset ("_MainTex", uvOffset); 
		}
}
