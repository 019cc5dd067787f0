using UnityEngine;

/// <summary>
/// A shore cap; CapPoolIndex is its place in MapGenerator.CapPool.
/// </summary>
public class CapMetadata : MonoBehaviour
{
    public int CapPoolIndex;
}
