using System;
using UnityEngine;

/// <summary>
/// A value that runs from start to destination over a duration, along an ease (linear when none
/// is given).
/// </summary>
public class Tween
{
    private readonly float _start;
    private readonly Func<float, float> _ease;
    private float _elapsed;

    public Tween(float start, float destination, float duration, Func<float, float> ease = null)
    {
        _start = start;
        Destination = destination;
        TotalDuration = duration;
        _ease = ease;
    }

    public float Destination { get; private set; }

    public float TotalDuration { get; private set; }

    public float RemainingTime
    {
        get { return TotalDuration - _elapsed; }
    }

    public float Value
    {
        get
        {
            float t = TotalDuration > 0f ? _elapsed / TotalDuration : 1f;
            return _start + (Destination - _start) * (_ease == null ? t : _ease(t));
        }
    }

    public void Update(float dt)
    {
        _elapsed = Mathf.Min(_elapsed + dt, TotalDuration);
    }

    public bool IsFinished()
    {
        return _elapsed >= TotalDuration;
    }

    /// <summary>
    /// Fast at first, slowing into the end.
    /// </summary>
    public static float EaseOutCirc(float t)
    {
        return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
    }

    /// <summary>
    /// Slow at first, speeding into the end.
    /// </summary>
    public static float EaseInCirc(float t)
    {
        return 1f - Mathf.Sqrt(1f - t * t);
    }
}
