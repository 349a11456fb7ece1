/*
 * Rocks the object about z: the rotation's z component drifts down for about forty frames, then up
 * for about forty more, and repeats.
 */
using UnityEngine;

public class ShakeMe : MonoBehaviour
{
    float time = 0;
    float speed = 0.5f;

    void Update()
    {
        Quaternion rot = transform.rotation;

        // The phase steps by 0.05 per frame rather than by time, so the rhythm depends on frame
        // rate.
        time = time + 0.05f;
        if (time < 4)
        {
            if (time < 2)
                rot.z = rot.z - speed * Time.deltaTime;
            else
                rot.z = rot.z + speed * Time.deltaTime;
        }
        else
        {
            time = 0;
        }

        transform.rotation = rot;
    }
}
