using UnityEngine;

/// <summary>
/// The island hardness choice: an option each for Easy, Medium and Hard.
/// </summary>
public class UIHardnessPanel : MonoBehaviour
{
    public MenuOptionScript[] Options;

    public eIslandHardness Hardness { get; private set; }

    public void Select(eIslandHardness hardness)
    {
        Hardness = hardness;
        for (int i = 0; i < Options.Length; i++)
        {
            Options[i].SetState(true, i == (int)hardness);
        }
    }

    /// <summary>
    /// One step to the right (+1) or left (-1), stopping at the ends.
    /// </summary>
    public void Move(int step)
    {
        Select((eIslandHardness)Mathf.Clamp((int)Hardness + step, 0, Options.Length - 1));
    }
}
