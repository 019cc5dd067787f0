/// <summary>
/// The order is the index into CrewLock's tip arrays.
/// </summary>
public enum eCrewLockType
{
    Hammer,
    Chest,
    Bridge
}
