using UnityEngine;
using System.Collections;

public class FPSPrint : MonoBehaviour
{
    public int FramesPerSec { get; protected set; }
    // How often do we want to update our FPS count
    public float frequency = 0.5f;
    public GUIStyle textStyle;
    void Start()
    {
        StartCoroutine(FPS());
    }
    /// <summary>
    /// Counts frames over frequency seconds of game time and divides by the real time that passed,
    /// e.g. 30 frames in 0.5 s gives 60, so the figure stays right under Time.timeScale changes.
    /// </summary>
    private IEnumerator FPS()
    {
        for (;;)
        {
            // Capture frame-per-second
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;
            // Display it
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
        }
    }
    void OnGUI()
    {
        GUI.Label(new Rect(10, 200, 60, 60), "FPS: " + FramesPerSec,textStyle);
    }
}
