/// <summary>
/// Upgrades numbered 0 to 3; the three Leadership tiers come first.
/// </summary>
public enum eUpgrade
{
    Player_Leadership_I,
    Player_Leadership_II,
    Player_Leadership_III,
    Player_Machete
}
