/// <summary>
/// What a Controller.Axis reads: the pad (buttons or axes), the move or rotate sticks, or a trigger.
/// </summary>
public enum eAxisType
{
    Dpad,
    Move,
    Rotate,
    Trigger,
    MacTrigger
}
