using System;
using UnityEngine;

/// <summary>
/// How large an island of one hardness grows, in rooms.
/// </summary>
[Serializable]
public class DifficultyModifier
{
    public int MinRooms = 6;
    public int MaxRooms = 10;

    public void Init()
    {
        MaxRooms = Mathf.Max(MinRooms, MaxRooms);
    }
}
