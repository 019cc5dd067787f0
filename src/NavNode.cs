using UnityEngine;

/// <summary>
/// A point that actors walk between; Hex is the room it lies in, set by NavManager.AnnotateNodes.
/// </summary>
public class NavNode : MonoBehaviour
{
    public HexMetadata Hex { get; set; }
}
