/// <summary>
/// Debug spawn choice; its single value, SpawnNothing, is the default zero.
/// </summary>
public enum eDebugSpawnOptions
{
    SpawnNothing
}
