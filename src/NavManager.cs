using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The navigation nodes of the generated island.
/// </summary>
public class NavManager : MonoBehaviour
{
    private List<NavNode> _nodes = new List<NavNode>();

    /// <summary>
    /// Collects the nodes of the scene and marks each with the room it lies in.
    /// </summary>
    public void AnnotateNodes()
    {
        _nodes = FindObjectsOfType<NavNode>().ToList();
        foreach (NavNode node in _nodes)
        {
            node.Hex = node.GetComponentInParent<HexMetadata>();
        }
    }

    /// <summary>
    /// The nearest node; a destination must lie in a room.
    /// </summary>
    public NavNode FindNode(Vector3 position, bool asDestination)
    {
        return _nodes.Where(n => n && (!asDestination || n.Hex != null))
            .OrderBy(n => Vector3.Distance(n.transform.position, position)).FirstOrDefault();
    }
}
