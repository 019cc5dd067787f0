using UnityEngine;

/// <summary>
/// Where the boat lands: a perimeter slot and the land room beside it.
/// </summary>
public class BeachLink
{
    public BeachLink(Vector2 perimeterAxial, Vector2 landAxial)
    {
        PerimeterAxial = perimeterAxial;
        LandAxial = landAxial;
    }

    public Vector2 PerimeterAxial { get; private set; }
    public Vector2 LandAxial { get; private set; }
}
