using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The axial map of the island being built: its rooms, the empty slots around them, the links
/// between rooms and the regions they form.
/// </summary>
public class GeneratorEngine
{
    private readonly GenerationSettings _settings;
    private readonly Island _island;
    private readonly HexMetadata[] _pool;

    public GeneratorEngine(GenerationSettings settings, Island island, HexMetadata[] pool, HexMetadata nullHex)
    {
        _settings = settings;
        _island = island;
        _pool = pool;
        Map = new Dictionary<Vector2, GameObject>();
        Perimeter = new List<Vector2>();
        Links = new List<Tuple<Vector2, Vector2>>();
        RegionLinks = new List<Tuple<Vector2, Vector2>>();
        _regions = new List<IRegion>();
        ForcedDockPos = new Vector2(-1, 1);
        EmbarkLink = new BeachLink(ForcedDockPos, Vector2.zero);
    }

    public Dictionary<Vector2, GameObject> Map { get; private set; }

    /// <summary>
    /// Empty slots beside the land.
    /// </summary>
    public List<Vector2> Perimeter { get; private set; }

    public List<Tuple<Vector2, Vector2>> Links { get; private set; }

    /// <summary>
    /// The links that join rooms of two regions.
    /// </summary>
    public List<Tuple<Vector2, Vector2>> RegionLinks { get; private set; }

    public List<IRegion> _regions;

    public BeachLink EmbarkLink { get; set; }

    /// <summary>
    /// The slot kept free for the boat.
    /// </summary>
    public Vector2 ForcedDockPos { get; set; }

    public Vector3 AxialToWorldSpace(Vector2 axial)
    {
        float size = MainScript.Main.MapGenerator.HexSize;
        return new Vector3(size * 0.8660254f * axial.x, 0f, -size * (axial.y + axial.x / 2f));
    }

    /// <summary>
    /// Places a room (a random one of the pool when prefab is null) on the slot and opens the
    /// empty slots around it.
    /// </summary>
    public GameObject CreateNewLand(Vector2 axial, GameObject prefab, int rotation)
    {
        if (prefab == null)
        {
            prefab = _pool[UnityEngine.Random.Range(0, _pool.Length)].gameObject;
        }
        GameObject land = UnityEngine.Object.Instantiate(prefab, AxialToWorldSpace(axial), Quaternion.AngleAxis(60 * rotation, Vector3.up));
        land.name = prefab.name;
        land.transform.parent = _island.transform;

        HexMetadata hex = land.GetComponent<HexMetadata>();
        hex.Axial = axial;
        hex.Terrain = eTerrain.Land;
        hex.Rotation = rotation;

        Map[axial] = land;
        _island.AxialToRoom[axial] = land;
        Perimeter.Remove(axial);
        foreach (Vector2 offset in MapGenerator.NeighourOffsets)
        {
            Vector2 n = axial + offset;
            if (!Map.ContainsKey(n) && !Perimeter.Contains(n))
            {
                Perimeter.Add(n);
            }
        }
        return land;
    }

    /// <summary>
    /// Grows the land from the origin, a room a frame, each new room linked to one room beside
    /// it (the origin, when it is one), so that every room can be reached from the dock.
    /// </summary>
    public IEnumerator GenerateLandMassCR(MapGenerator generator, int landAmount)
    {
        CreateNewLand(Vector2.zero, null, UnityEngine.Random.Range(0, 6));
        Links.Add(new Tuple<Vector2, Vector2>(Vector2.zero, ForcedDockPos));

        while (Map.Count < landAmount)
        {
            List<Vector2> open = Perimeter.Where(p => p != ForcedDockPos).ToList();
            Vector2 slot = open[UnityEngine.Random.Range(0, open.Count)];
            List<Vector2> parents = MapGenerator.NeighourOffsets.Select(o => slot + o).Where(Map.ContainsKey).ToList();
            Vector2 parent = parents[UnityEngine.Random.Range(0, parents.Count)];
            // A room beside the origin is linked to it, as IsPathToDock takes it to reach the dock.
            if (parents.Contains(Vector2.zero)) { parent = Vector2.zero; }

            CreateNewLand(slot, null, UnityEngine.Random.Range(0, 6));
            Links.Add(new Tuple<Vector2, Vector2>(parent, slot));
            yield return 0;
        }
    }

    /// <summary>
    /// Groups rooms into regions of at most RoomsPerRegion linked rooms, a region a frame.
    /// </summary>
    public IEnumerator GenerateRegionsCR(MapGenerator generator)
    {
        Dictionary<Vector2, IRegion> regionOf = new Dictionary<Vector2, IRegion>();
        foreach (Vector2 seed in Map.Keys.ToList())
        {
            if (regionOf.ContainsKey(seed)) { continue; }

            BasicRegion region = new BasicRegion();
            Queue<Vector2> open = new Queue<Vector2>();
            open.Enqueue(seed);
            while (open.Count > 0 && region.Hexes.Count < _settings.RoomsPerRegion)
            {
                Vector2 hex = open.Dequeue();
                if (regionOf.ContainsKey(hex)) { continue; }

                regionOf[hex] = region;
                region.Hexes.Add(hex);
                foreach (Vector2 offset in MapGenerator.NeighourOffsets)
                {
                    Vector2 n = hex + offset;
                    if (Map.ContainsKey(n) && ContainsLink(hex, n) && !regionOf.ContainsKey(n)) { open.Enqueue(n); }
                }
            }
            _regions.Add(region);
            yield return 0;
        }

        RegionLinks.AddRange(Links.Where(l => regionOf.ContainsKey(l.Item1) && regionOf.ContainsKey(l.Item2) && regionOf[l.Item1] != regionOf[l.Item2]));
    }

    public bool ContainsLink(Vector2 a, Vector2 b)
    {
        return Links.Any(l => (l.Item1 == a && l.Item2 == b) || (l.Item1 == b && l.Item2 == a));
    }

    public IRegion GetRegion(Vector2 axial)
    {
        return _regions.FirstOrDefault(r => r.Contains(axial));
    }

    public void Clear()
    {
        foreach (GameObject room in Map.Values)
        {
            UnityEngine.Object.Destroy(room);
        }
        Map.Clear();
        Perimeter.Clear();
        Links.Clear();
        RegionLinks.Clear();
        _regions.Clear();
    }
}
