/*
 * A component exposing a public BuildObject method with an empty body.
 */
using UnityEngine;

public class ObjectBuilderScript : MonoBehaviour
{	
	public void BuildObject ()
	{
	}
}
