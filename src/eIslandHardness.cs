/// <summary>
/// Island hardness; values 0 to 2 double as UIHardnessPanel's option indices.
/// </summary>
public enum eIslandHardness
{
    Easy,
    Medium,
    Hard
}
