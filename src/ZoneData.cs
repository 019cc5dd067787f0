/*
 * Serializable zone data; both arrays start empty rather than null.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoneData
{
    public HexMetadata[] HexPool = new HexMetadata[0];
    public MaterialSwap[] MaterialSwaps = new MaterialSwap[0];
    public GameObject PrefabMiniBoss;
}
