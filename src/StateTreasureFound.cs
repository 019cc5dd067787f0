/// <summary>
/// Holds only an id string constant and no other members.
/// </summary>
public class StateTreasureFound
{
    public const string Id = "treasure_found";
}
