using UnityEngine;

/// <summary>
/// Trait names and descriptions, from the localisation keys TRAIT_NAME_&lt;trait&gt; and
/// TRAIT_DESC_&lt;trait&gt;.
/// </summary>
public class CrewTraitSettings : MonoBehaviour
{
    public string GetTraitName(eCrewTrait trait)
    {
        return Localisation.Get("TRAIT_NAME_" + trait);
    }

    public string GetTraitDescription(eCrewTrait trait)
    {
        return Localisation.Get("TRAIT_DESC_" + trait);
    }
}
