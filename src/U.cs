using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Small helpers shared by the game's scripts.
/// </summary>
public static class U
{
    /// <summary>
    /// Remainder that keeps the sign of the divisor, so FMod(-1, 6) is 5.
    /// </summary>
    public static float FMod(float a, float b)
    {
        return a - b * Mathf.Floor(a / b);
    }

    /// <summary>
    /// Maps value from the range fromA..fromB onto toA..toB, without clamping.
    /// </summary>
    public static float LerpF(float value, float fromA, float fromB, float toA, float toB)
    {
        return toA + (value - fromA) / (fromB - fromA) * (toB - toA);
    }

    public static string ListToString<T>(this IEnumerable<T> list)
    {
        return "[" + string.Join(", ", list.Select(x => x == null ? "null" : x.ToString())) + "]";
    }

    public static void Printf(string message)
    {
        Debug.Log(message);
    }
}
