/*
 * Extension helpers for strings, integers, scroll views and lists, each a one-line wrapper over a
 * library call or an index swap.
 */
using System.Collections.Generic;
using UnityEngine.UI;

public static class Extensions
{
    public static bool EmptyOrNull(this string value)
    {
        return string.IsNullOrEmpty(value);
    }

    public static bool IsEven(this int value)
    {
        // A negative even number also leaves remainder 0, so -4 counts as even; odd negatives
        // leave -1 and fail the test.
        return value % 2 == 0;
    }

    public static void ResetToTop(this ScrollRect scrollRect)
    {
        scrollRect.verticalNormalizedPosition = 1f;
    }

    public static void Swap<T>(this List<T> list, int firstIndex, int secondIndex)
    {
        T first = list[firstIndex];
        list[firstIndex] = list[secondIndex];
        list[secondIndex] = first;
    }
}
