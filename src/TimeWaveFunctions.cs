/*
 * Easing curves that map elapsed time over a duration to progress. The ratio t = currentTime /
 * lerpTime is not clamped, and a lerpTime of zero gives an infinite or NaN ratio.
 */
using UnityEngine;

public class TimeWaveFunctions
{

    /// <summary>
    /// At t = 0.5 this gives about 0.707, so progress starts fast and ends slowly.
    /// </summary>
    public static float Sinerp(float currentTime, float lerpTime)
    {
        float localTime = currentTime / lerpTime;
        localTime = Mathf.Sin(localTime * Mathf.PI * 0.5f);

        return localTime;
    }

    public static float Cosinerp(float currentTime, float lerpTime)
    {
        float localTime = currentTime / lerpTime;
        localTime = 1f - Mathf.Cos(localTime * Mathf.PI * 0.5f);

        return localTime;
    }

    /// <summary>
    /// At t = 0.5 this gives 0.25, so progress starts slowly.
    /// </summary>
    public static float Exponential(float currentTime, float lerpTime)
    {
        float localTime = currentTime / lerpTime;
        localTime *= localTime;

        return localTime;
    }

    /// <summary>
    /// Gives 0.5 at t = 0.5 and has zero slope at t = 0 and t = 1.
    /// </summary>
    public static float Smoothstep(float currentTime, float lerpTime)
    {
        float localTime = currentTime / lerpTime;
        localTime = localTime * localTime * (3f - 2f * localTime);

        return localTime;
    }

    public static float Smootherstep(float currentTime, float lerpTime)
    {
        float localTime = currentTime / lerpTime;
        localTime = localTime * localTime * localTime * (localTime * (6f * localTime - 15f) + 10f);

        return localTime;
    }
}
