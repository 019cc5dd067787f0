using System;
using UnityEngine;

/// <summary>
/// An island to generate: a boss island, a random one of a hardness, or one whose rooms are
/// listed (the tutorial island).
/// </summary>
[Serializable]
public class IslandDescription
{
    public RoomDescription[] RoomList = new RoomDescription[0];
    public Vector2 BoatPerimPos;
    public Vector2 BoatLandkPos;
    public bool Boss;
    public eIslandHardness Hardness;
    public bool DayNightIsTurnoffBecauseTutorial;
    public string WorkbenchApproachMessage;
}
