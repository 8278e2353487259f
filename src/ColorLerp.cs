/*
 * Pairs a color with a weight that fades out over time.
 */
using UnityEngine;

public class ColorLerp {
    public Color c;
    public float timeElapsed;
    public float startTime;
    public float totalTime;

    public ColorLerp(Color _c, float _t) {
        c = _c;
        totalTime = _t;
        startTime = Time.time;
    }

    /// <summary>
    /// With totalTime 2, one second after construction gives 0.5; clamped at 0.
    /// </summary>
    public float amt {
        get { return Mathf.Max(0f, 1f - (Time.time - startTime) / totalTime); }
    }
}
