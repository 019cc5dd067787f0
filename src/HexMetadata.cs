using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A room of the island: where it stands, its shore caps and its spawn points.
/// </summary>
public class HexMetadata : MonoBehaviour
{
    public Vector2 Axial;
    public eTerrain Terrain;
    public int Rotation;
    public List<GameObject> Caps = new List<GameObject>();
    public List<GameObject> LinkedCaps = new List<GameObject>();
    public GameObject[] TabletAndKeySpawnLocators = new GameObject[0];
    public GameObject[] TreasureSpawnLocators = new GameObject[0];

    /// <summary>
    /// Runs each frame while the player is in this room.
    /// </summary>
    public void ManualUpdate()
    {
        // A room does no work of its own each frame.
    }
}
