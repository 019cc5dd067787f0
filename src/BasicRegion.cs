/*
 * Holds a region as a list of axial hexes; Contains searches that list linearly, and RandomHex
 * needs at least one hex in it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BasicRegion : IRegion
{
    public BasicRegion()
    {
        Hexes = new List<Vector2>();
    }

    public List<Vector2> Hexes { get; private set; }

    public bool Contains(Vector2 axial)
    {
        return Hexes.Contains(axial);
    }

    public Vector2 RandomHex()
    {
        return Hexes[Random.Range(0, Hexes.Count)];
    }
}
