using System;
using UnityEngine;

public class ItemSettings : MonoBehaviour
{
    /// <summary>
    /// Any item type, each as likely.
    /// </summary>
    public eItemType GetRandomItem()
    {
        Array items = Enum.GetValues(typeof(eItemType));
        return (eItemType)items.GetValue(UnityEngine.Random.Range(0, items.Length));
    }
}
