/// <summary>
/// Crew traits; None is zero and the default, followed by seven buff kinds.
/// </summary>
public enum eCrewTrait
{
    None,
    Buff_Bridge,
    Buff_Dig,
    Buff_Invunerable,
    Buff_OpenLock,
    Buff_XP,
    Buff_PlayerDamage,
    Buff_Revive
}
