/// <summary>
/// Trophy kinds, numbered 0 to 2 in the order declared.
/// </summary>
public enum eTrophy
{
    BuildBridge,
    PickChest,
    DigHole
}
