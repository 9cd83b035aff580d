/*
 * Static wrappers over one shared System.Random for integer draws and percentage rolls.
 */
using UnityEngine;
using System;

public class RandomNumberGenerator : MonoBehaviour
{
    private static System.Random _rng = new System.Random();

    public static int RequestRandomInt()
    {
        return _rng.Next();
    }

    public static int RequestRandomInt(int min, int max)
    {
        return _rng.Next(min, max);
    }

    public static bool RequestProbablityCheck(int percentageCheck)
    {
        // Draws 1 to 100, so a check of 30 passes for 30 of those values, 0 never passes and 100
        // always does.
        return _rng.Next(1, 101) <= percentageCheck;
    }
}
