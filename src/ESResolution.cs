/*
 * Built from a screen Resolution, and the class has no members.
 */
using UnityEngine;

public class ESResolution
{
    public ESResolution(Resolution resolution)
    {
    }
}
