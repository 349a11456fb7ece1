/*
 * A component holding a single private in-use flag and no behaviour.
 */
using UnityEngine;

public class MyObject : MonoBehaviour
{
	
	private bool	ObjectInUse;

}
