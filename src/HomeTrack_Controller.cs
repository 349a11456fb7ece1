/*
 * Holds only a private Target transform and defines no behaviour.
 */
using UnityEngine;

public class HomeTrack_Controller : MonoBehaviour
{
    private Transform Target;
}
