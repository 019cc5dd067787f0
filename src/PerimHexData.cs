using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An empty slot on the island's edge, with the land rooms around it; Connections[i] is the side
/// of the slot that faces Parents[i].
/// </summary>
public class PerimHexData
{
    public PerimHexData(Vector2 axial, Vector3 position)
    {
        Axial = axial;
        Position = position;
        Parents = new List<HexMetadata>();
        Connections = new List<int>();
    }

    public Vector2 Axial { get; private set; }
    public Vector3 Position { get; set; }
    public List<HexMetadata> Parents { get; private set; }
    public List<int> Connections { get; private set; }
    public GameObject DebugGameObject { get; set; }

    public int ParentCount
    {
        get { return Parents.Count; }
    }

    public void AddParent(HexMetadata parent, int side)
    {
        Parents.Add(parent);
        Connections.Add(side);
    }
}
