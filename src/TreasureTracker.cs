/// <summary>
/// How many treasures a zone may hold, and the chance of one on an island.
/// </summary>
public class TreasureTracker
{
    public int MaxTreasurePerZone;
    public float TreasureChancePerZone;
}
