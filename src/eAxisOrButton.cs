/// <summary>
/// How a scheme reports a trigger: as a button, or as the positive or negative half of an axis.
/// </summary>
public enum eAxisOrButton
{
    Button,
    HalfAxisPlus,
    HalfAxisMinus
}
