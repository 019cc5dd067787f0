using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The traits that the player's hired crew bring.
/// </summary>
public class BuffController
{
    private readonly List<CrewStats> _crew;

    public BuffController(List<CrewStats> crew)
    {
        _crew = crew;
    }

    public bool TraitExists(eCrewTrait trait)
    {
        return GetCrewWithTrait(trait) != null;
    }

    public CrewStats GetCrewWithTrait(eCrewTrait trait)
    {
        return _crew.FirstOrDefault(c => c && c.HasTrait(trait));
    }
}
