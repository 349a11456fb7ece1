/*
 * Each late frame, places the camera at a fixed offset behind (negative z) and above its target
 * and turns it to face the target, doing nothing while no target is set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public Transform mTargetToFollow;
    public float distance = 1f;
    public float height = 0.2f;

    void Start () {
    }
    void LateUpdate()
    {
        if(!mTargetToFollow)
        {
            return;
        }
        Vector3 v3Pos = mTargetToFollow.position;
        v3Pos.z -=  distance;
        v3Pos.y = mTargetToFollow.position.y + height;
        transform.position = v3Pos;
        transform.LookAt(mTargetToFollow);
    }
}
