using UnityEngine;

/// <summary>
/// A group of linked rooms of the island.
/// </summary>
public interface IRegion
{
    bool Contains(Vector2 axial);

    Vector2 RandomHex();
}
