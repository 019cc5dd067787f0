using UnityEngine;

/// <summary>
/// The middle of one edge of a hex and the direction out through it.
/// </summary>
public class Shore
{
    public Shore(Vector3 position, Vector3 forward, float hexSize)
    {
        Position = position;
        ForwardVector = forward;
        HexSize = hexSize;
    }

    public Vector3 Position { get; private set; }
    public Vector3 ForwardVector { get; private set; }
    public float HexSize { get; private set; }
}
