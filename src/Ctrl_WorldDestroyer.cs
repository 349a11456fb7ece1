/*
 * Declares an empty component with a component menu entry and no behaviour.
 */
using UnityEngine;
[AddComponentMenu("Scripts/Control Scripts/Ctrl_WorldDestroyer")]
public class Ctrl_WorldDestroyer : MonoBehaviour {

}
