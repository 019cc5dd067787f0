/*
 * The player's saved state: position, the hired crew's archetypes and the enabled upgrades.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerSaveData
{
    public Vector3 Position;
    public List<eCrewType> Crew = new List<eCrewType>();
    public List<eUpgrade> Upgrades = new List<eUpgrade>();
}
