/*
 * Sets up a track segment: it tags the object "Track", flags every child with a MeshRenderer as
 * static, and reports where the segment ends along z.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Control Scripts/Ctrl_Track")]
public class Ctrl_Track : MonoBehaviour {

    public float TrackLength = 36.0f;

    void Start ()
    {
        gameObject.tag = "Track";
        SetAllToStatic();
    }

    void SetAllToStatic()
    {
        MeshRenderer[] o = transform.GetComponentsInChildren<MeshRenderer>();

        foreach (MeshRenderer item in o)
        {
            item.gameObject.isStatic = true;
        } 
    }

    /// <summary>
    /// The end is the root position plus TrackLength on z, so a segment at z = 0 with the default
    /// 36 ends at z = 36.
    /// </summary>
    public Vector3 GetTrackEndPosition()
    {
        Vector3 pos = transform.position;
        pos.z += TrackLength;
        return pos;
    }
}
