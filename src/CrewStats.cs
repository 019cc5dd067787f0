using System;
using UnityEngine;

/// <summary>
/// A crew member's archetype and traits.
/// </summary>
public class CrewStats : MonoBehaviour
{
    public eCrewType Archetype;
    public eCrewTrait[] Traits = new eCrewTrait[0];

    /// <summary>
    /// One model a crew type, in eCrewType order.
    /// </summary>
    public GameObject[] Avatars = new GameObject[0];

    /// <summary>
    /// Height of the revive halo above the head at a scale of 1.
    /// </summary>
    public float HaloHeight = 0.2f;

    public bool HasTrait(eCrewTrait trait)
    {
        return Array.IndexOf(Traits, trait) >= 0;
    }

    /// <summary>
    /// Shows the model of the archetype and hides the others.
    /// </summary>
    public void RefreshAvatar()
    {
        for (int i = 0; i < Avatars.Length; i++)
        {
            Avatars[i].SetActive(i == (int)Archetype);
        }
    }

    public float GetHaloOffset()
    {
        return HaloHeight * transform.localScale.y;
    }
}
