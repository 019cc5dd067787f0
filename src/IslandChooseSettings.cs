/*
 * Serializable settings whose default island hardness starts at Medium and can be changed.
 */
using System;

[Serializable]
public class IslandChooseSettings
{
    public eIslandHardness DefaultHardness = eIslandHardness.Medium;
}
