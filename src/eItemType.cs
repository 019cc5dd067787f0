/// <summary>
/// Item types, valued 0 to 2 in the order declared.
/// </summary>
public enum eItemType
{
    HealPlayer,
    Lockpick,
    TeleportToBoat
}
