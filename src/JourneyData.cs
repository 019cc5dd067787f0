/// <summary>
/// Where the journey is: the zone and the island's position in it. Position 14 is the zone's
/// boss island; the Tutorial zone's island is MainScript.TutorialIsland.
/// </summary>
public class JourneyData
{
    public const int BossPosition = 14;

    public JourneyData(TreasureTracker treasure)
    {
        Treasure = treasure;
        Zone = eZone.Jungle;
        Position = 1;
    }

    public TreasureTracker Treasure { get; private set; }
    public eZone Zone { get; set; }
    public int Position { get; set; }
    public eIslandHardness Hardness { get; set; }

    public bool IsTutorial
    {
        get { return Zone == eZone.Tutorial; }
    }

    public IslandDescription Current
    {
        get
        {
            if (IsTutorial)
            {
                return MainScript.Main.TutorialIsland;
            }
            return new IslandDescription { Boss = Position == BossPosition, Hardness = Hardness };
        }
    }
}
