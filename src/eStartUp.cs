/// <summary>
/// Thirteen startup modes, numbered 0 to 12; Full, the first, is the default value.
/// </summary>
public enum eStartUp
{
    Full,
    IslandChoose,
    SkipToFirstIsland,
    SkipToFirstIslandSnow,
    SkipToFirstIslandDesert,
    SkipToFirstIslandSwamp,
    SkipToFirstIslandAtlantis,
    SkipToJungleBoss,
    SkipToSwampBoss,
    SkipToDesertBoss,
    SkipToSnowBoss,
    SkipToAtlantisBoss,
    CombatTest
}
