/*
 * Builds the map screen on push. It makes one icon per generated room, placed from the room's
 * world x and z scaled into panel units, then shifts the whole group by offsets the screen
 * computes from the icons' extent. Pop destroys these icons, so each opening rebuilds them from
 * the current map.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The island map: an icon for each room (faint until visited), centred on the map panel, with the key laid out in a
/// row. The map button or back closes it.
/// </summary>
public class StateMap : IState
{
    private readonly ScreenMap _screen;
    private readonly List<dfSprite> _icons = new List<dfSprite>();

    public StateMap(ScreenMap screen)
    {
        _screen = screen;
    }

    public string IdForCompare
    {
        get { return "map"; }
    }

    public void OnPush()
    {
        _screen.MapState = this;
        MapGenerator generator = MainScript.Main.MapGenerator;
        // Converts world distance to panel units: a room one HexSize away lands
        // HexPlacementConstant units away.
        float scale = _screen.HexPlacementConstant / generator.HexSize;
        foreach (GameObject room in generator.Map.Values)
        {
            dfSprite icon = Object.Instantiate(_screen.PrefabMapIcon);
            icon.transform.SetParent(_screen.MapParent.transform, false);
            // World z becomes panel y; height is ignored.
            icon.RelativePosition = new Vector3(room.transform.position.x * scale, room.transform.position.z * scale, 0f);
            _icons.Add(icon);
        }

        // Guards Min and Max, which throw on an empty sequence.
        if (_icons.Count > 0)
        {
            float xDiff = _screen.GetXDiff(_icons.Min(i => i.RelativePosition.x), _icons.Max(i => i.RelativePosition.x));
            float yDiff = _screen.GetYDiff(_icons.Min(i => i.RelativePosition.y), _icons.Max(i => i.RelativePosition.y));
            foreach (dfSprite icon in _icons)
            {
                icon.RelativePosition += new Vector3(xDiff, yDiff, 0f);
            }
        }

        for (int i = 0; i < _screen.KeyEntryList.Length; i++)
        {
            _screen.PositionLabel(i);
        }
        _screen.Control.IsVisible = true;
    }

    public void OnPop()
    {
        foreach (dfSprite icon in _icons)
        {
            Object.Destroy(icon.gameObject);
        }
        _icons.Clear();
        _screen.Control.IsVisible = false;
    }

    public void Update()
    {
        Controller controller = MainScript.Main.Controller;
        controller.Update();
        // The same button that opens the map from play also closes it.
        if (controller.TouchpadPressed || controller.MenuBack)
        {
            MainScript.Main.States.Pop();
        }
    }
}
