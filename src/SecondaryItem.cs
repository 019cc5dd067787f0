/*
 * Holds an item pickup's type, which PoolScript.Item sets on creation.
 */
using UnityEngine;

public class SecondaryItem : MonoBehaviour
{
    public eItemType ItemType;
}
