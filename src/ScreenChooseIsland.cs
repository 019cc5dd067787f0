/*
 * Holds inspector references and a LinkHeight setting for the island choice screen.
 */
using UnityEngine;

public class ScreenChooseIsland : MonoBehaviour
{
    public dfControl Control;
    public dfSprite Shelf;
    public GameObject PrefabTreasureIcon;
    public UIHardnessPanel HardnessPanel;
    public float LinkHeight = 2.5f;
}
