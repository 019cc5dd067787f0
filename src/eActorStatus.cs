/// <summary>
/// Actor status values; Awake is zero and so the default.
/// </summary>
public enum eActorStatus
{
    Awake,
    Jump,
    OpeningCrewLock
}
