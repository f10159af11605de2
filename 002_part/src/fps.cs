/*
 * Shows an averaged frame rate in the attached GUIText, refreshed every updateInterval seconds,
 * and disables itself when there is no GUIText.
 */
using UnityEngine;

public class fps : MonoBehaviour
{
    public float updateInterval = 0.5F;
    private float accum = 0.0F;
    private int frames = 0;
    private float timeleft;
    void Start()
    {
        if (!guiText)
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds timeScale/deltaTime, so 30 frames of 1/60 s at scale 1 add 1800, which
        // is shown as 60.00.
        accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0;
        ++frames;
        if (timeleft <= 0)
        {
            guiText.text = "" + (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
