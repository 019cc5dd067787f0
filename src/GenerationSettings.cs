using System;

[Serializable]
public class GenerationSettings
{
    public int MaxTreasurePerZone = 3;
    public float TreasureChancePerZone = 0.25f;

    /// <summary>
    /// The most rooms a region of the island holds.
    /// </summary>
    public int RoomsPerRegion = 4;
}
