/*
 * Map screen support. It lays out the map key entries left to right with per-language spacing,
 * derives the hex spacing from HexSize, and computes offsets for centring the map parent on a
 * range of hex coordinates. The map's original position and world dimensions are stored here for
 * other code to use.
 */
using UnityEngine;

/// <summary>
/// One entry in the map key: an icon, a label and an optional count.
/// </summary>
[System.Serializable]
public class MapKeyEntry
{
    public dfLabel Label;
    public dfLabel Count;
    public dfSprite Icon;
}

public class ScreenMap : MonoBehaviour
{   
    public dfAtlas MapTextureAtlas;

    public dfControl Control;
    public dfControl MapParentScroll;
    public dfControl MapParent;
    public dfPanel CenterLocator;
    public dfPanel TopLeft;
    public dfPanel BottomRight;
    public dfSprite PrefabMapIcon;

    public dfControl Backing;
    public dfControl Foreground;

    public MapKeyEntry[] KeyEntryList;
    public bool DebugShowRegions;
    public bool DebugShowJunctions;
    public bool DebugShowCriticalPath;

    /// <summary>
    /// Horizontal gap between key entries for the current language; English gives 58, Russian 90,
    /// and any language not listed gives 60.
    /// </summary>
    public int OuterPadding
    {
        get
        {
            if(MainScript.Main.Language == eLanguage.Francais) { return 56 + 2; }
            if(MainScript.Main.Language == eLanguage.Italien) { return 40 - 2; }
            if(MainScript.Main.Language == eLanguage.EuropeanPortugais) { return 48; }
            if(MainScript.Main.Language == eLanguage.BrazilPortugais || MainScript.Main.Language == eLanguage.BrazilPortugais) { return 40 - 2; }
            if(MainScript.Main.Language == eLanguage.Turkce || MainScript.Main.Language == eLanguage.Polski) { return 40 - 2; }
            if(MainScript.Main.Language == eLanguage.English) { return 56 + 2; }
            if(MainScript.Main.Language == eLanguage.Russian || MainScript.Main.Language == eLanguage.Br_Russian) { return 50 + 40; }
            if(MainScript.Main.Language == eLanguage.Spanish_Europe) { return 58; }
            return 64 - 4;
        }
    }

    [Range(-5f, 5f)]
    public int RotationOffset;

    public int InnerPadding = 8;
    public float HexPlacementConstant { get; set; }
    public float HexSize = 0.193f;

    public StateMap MapState { get; set; }
    public Vector3 OriginalMapParentPos { get; set; }

    public void Awake()
    {
        OriginalMapParentPos = MapParent.Position;
        // Equals 2·√(s² − (s/2)²) = √3·s, the distance between centres of neighbouring hexes; a
        // HexSize of 0.193 gives about 0.334.
        HexPlacementConstant = Mathf.Sqrt(HexSize * HexSize - (HexSize / 2f * (HexSize / 2f))) * 2;
    }

    /// <summary>
    /// Entries must be positioned in index order, because each one is placed from the previous
    /// entry's final positions.
    /// </summary>
    public void PositionLabel(int i)
    {
        // The first entry's icon stays where it is; only its label moves to sit InnerPadding to
        // the right of the icon.
        if(i == 0)
        {
            Vector3 pos = KeyEntryList[0].Label.RelativePosition;
            pos.x = KeyEntryList[0].Icon.RelativePosition.x + (KeyEntryList[0].Icon.Width + InnerPadding);
            KeyEntryList[0].Label.RelativePosition = pos;
        }
        else
        {
            Vector3 iconPos = KeyEntryList[i].Icon.RelativePosition;

            float x = KeyEntryList[i - 1].Label.RelativePosition.x;
            float width = KeyEntryList[i - 1].Label.Width;
            // The next entry starts after the previous count if there is one, otherwise after the
            // previous label.
            if(KeyEntryList[i - 1].Count != null)
            {
                x = KeyEntryList[i - 1].Count.RelativePosition.x;
                width = KeyEntryList[i - 1].Count.Width;
            }

            // A previous count at x = 100 with width 20 and an OuterPadding of 58 puts this icon
            // at 178; with an icon width of 16 and InnerPadding 8, the label goes to 202.
            iconPos.x = x + (width + OuterPadding);

            KeyEntryList[i].Icon.RelativePosition = iconPos;

            Vector3 pos = KeyEntryList[i].Icon.RelativePosition;
            pos.x += KeyEntryList[i].Icon.Width + InnerPadding;
            // The label takes the previous label's y, so the key stays on one row.
            pos.y = KeyEntryList[i - 1].Label.RelativePosition.y;
            KeyEntryList[i].Label.RelativePosition = pos;

            if(KeyEntryList[i].Count != null)
            {
                pos.x += KeyEntryList[i].Label.Width + InnerPadding;
                KeyEntryList[i].Count.RelativePosition = pos;
            }
        }
    }

    /// <summary>
    /// Uses the extent minX − HexSize to maxX + HexSize. With minX 0, maxX 1, HexSize 0.193 and the
    /// parent at x 0: height 1.386, centerY −0.693, top −0.193, result −0.5.
    /// </summary>
    public float GetXDiff(float minX, float maxX)
    {
        float top = minX - HexSize;
        float height = (maxX + HexSize) - (minX - HexSize);
        Vector3 pos = MapParent.transform.position;

        float centerY = pos.x - height / 2f;
        return centerY - top;
    }

    /// <summary>
    /// Same method on the y axis, measured from the top end: with minY 0, maxY 1 and the parent at
    /// y 0, width 1.386, centerX 0.693 and right 1.193 give −0.5.
    /// </summary>
    public float GetYDiff(float minY, float maxY)
    {
        float right = maxY + HexSize;
        float width = (maxY + HexSize) - (minY - HexSize);
        Vector3 pos = MapParent.transform.position;
        float centerX = pos.y + width / 2f;

        return centerX - right;
    }

    public float[] MapDimensionWorld { get; set; }
}
