/*
 * Spawns pickups. Items are always newly instantiated. Resource pickups are kept in a list, and
 * any deactivated one is reused before a new one is made.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes pickups: items, and resources, which are reused once they are put away.
/// </summary>
public class PoolScript : MonoBehaviour
{
    public GameObject PrefabItem;
    public GameObject PrefabResource;

    private readonly List<SimpleResource> _resources = new List<SimpleResource>();

    public GameObject Item(eItemType type)
    {
        GameObject item = Instantiate(PrefabItem);
        item.GetComponent<SecondaryItem>().ItemType = type;
        return item;
    }

    public SimpleResource Resource(eResource type, Vector3 position)
    {
        // The r check skips entries whose objects were destroyed. Only inactive pickups are taken,
        // so live ones are never moved.
        SimpleResource resource = _resources.Find(r => r && !r.gameObject.activeSelf);
        if (resource == null)
        {
            resource = Instantiate(PrefabResource).GetComponent<SimpleResource>();
            _resources.Add(resource);
        }
        resource.ResourceType = type;
        resource.transform.position = position;
        // Activated last, after its type and position are set.
        resource.gameObject.SetActive(true);
        return resource;
    }
}
