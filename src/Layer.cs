using UnityEngine;

/// <summary>
/// The project's layers by name, looked up once.
/// </summary>
public static class Layer
{
    public static int Player { get; private set; }

    public static void Init()
    {
        Player = LayerMask.NameToLayer("Player");
    }
}
