/*
 * Maps an SC_ColorList value to the matching Unity built-in color for tinting collider gizmos; any
 * value without a case here falls back to white.
 */
using UnityEngine;

namespace TalsaTo {
	
	public static class BrateVo{
		
		/// <summary>
		/// Gets the color from list.
		/// </summary>
		/// <returns>Returns the color from the list.</returns>
		/// <param name="Value">Select color.</param>
		public static Color GetColorFromList(SC_ColorList Value){
			// White is also the starting value, so the default branch only restates it.
			Color Collider_Color = Color.white;
			
			switch (Value){
			case SC_ColorList.Blue:
				Collider_Color = Color.blue;
				break;
			case SC_ColorList.Cyan:
				Collider_Color = Color.cyan;
				break;
			case SC_ColorList.Magenta:
				Collider_Color = Color.magenta;
				break;
			case SC_ColorList.Red:
				Collider_Color = Color.red;
				break;
			case SC_ColorList.Yellow:
				Collider_Color = Color.yellow;
				break;
			case SC_ColorList.Green:
				Collider_Color = Color.green;
				break;
			case SC_ColorList.Black:
				Collider_Color = Color.black;
				break;
			default:
				Collider_Color = Color.white;
				break;
			}
			return(Collider_Color);
		}
	}
}
