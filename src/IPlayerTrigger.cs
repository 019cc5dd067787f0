using UnityEngine;

/// <summary>
/// Something the player can use while standing in its trigger; TriggerSet offers the chosen one
/// on the navbar.
/// </summary>
public interface IPlayerTrigger
{
    /// <summary>
    /// Localisation key of the prompt for Accept.
    /// </summary>
    string AcceptKey { get; }

    string TriangleKey { get; }

    bool IsTriangleUsed { get; }

    GameObject GameObject { get; }

    void OnUse();

    Vector3 TriggerPosition { get; }

    /// <summary>
    /// Chosen before the nearer triggers that have none.
    /// </summary>
    bool HasPriority { get; }
}
