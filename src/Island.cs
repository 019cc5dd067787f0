using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The generated island: its rooms by axial position and what lives on it.
/// </summary>
public class Island : MonoBehaviour
{
    public Dictionary<Vector2, GameObject> AxialToRoom = new Dictionary<Vector2, GameObject>();

    public LocationMonitor LocationMonitor { get; private set; }

    public MapCache MapCache { get; private set; }

    public bool TutorialPlayerHasPickedUpTablet { get; set; }

    public void Awake()
    {
        LocationMonitor = GetComponent<LocationMonitor>();
        MapCache = new MapCache();
    }

    /// <summary>
    /// Removes the rooms, caps and everything else on the island.
    /// </summary>
    public void Clear()
    {
        MainScript.Main.MapGenerator.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        AxialToRoom.Clear();
        MapCache.Clear();
        TutorialPlayerHasPickedUpTablet = false;
    }

    /// <summary>
    /// The island as a room list, from which it can be generated again.
    /// </summary>
    public IslandDescription Save()
    {
        MapGenerator generator = MainScript.Main.MapGenerator;
        return new IslandDescription
        {
            RoomList = AxialToRoom.Values.Select(r => r.GetComponent<HexMetadata>()).Select(h => new RoomDescription
            {
                Name = h.name,
                AxialX = (int)h.Axial.x,
                AxialY = (int)h.Axial.y,
                Rotation = h.Rotation
            }).ToArray(),
            BoatPerimPos = generator.EmbarkPoint.PerimeterAxial,
            BoatLandkPos = generator.EmbarkPoint.LandAxial,
        };
    }
}
