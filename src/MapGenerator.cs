/*
 * Builds a hex-tile island over several frames and adds cap pieces along its edge. A Generate
 * overload picks the hex pool for the zone and creates a GeneratorEngine that owns the axial map,
 * perimeter, links and regions. The map is then filled either from a stored room list or from the
 * engine's own land-mass and region passes. Caps are placed on perimeter cells that border land,
 * and finally NavManager annotates nodes. Each run ends by setting StateGenerate.GenerateStep, to
 * FailedToGenerateHex or to Embark, and the later queries (target hex, key rooms, path to dock)
 * read the engine that the last Generate built.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

public class MapGenerator : MonoBehaviour
{
    public const int REQUIRED_ITEM_SPAWN_LOCATORS = 3;
    public const int REQUIRED_TREASURE_SPAWN_LOCATORS = 1;

    [ShowFor("USER-PROGRAMMER")]
    public Island IslandObject;

    /// <summary>
    /// With the default of 44, Generate sets HexSize to sqrt(44² − 22²) × 2 ≈ 76.21, which is the
    /// radius times √3, the distance across opposite flat sides.
    /// </summary>
    [ShowFor("USER-PROGRAMMER")]
    public float HexRadius = 44f;
    [ShowFor("USER-PROGRAMMER")]
    public float ActualHexThickness = 4f;
    [ShowFor("USER-PROGRAMMER")]
    public GameObject DefaultPerimPrefab;
    [ShowFor("USER-PROGRAMMER")]
    public GameObject DebugMarker;

    /// <summary>
    /// Replaces the zone pool only in the Generate overload that takes an IslandDescription, and
    /// only when the journey is a tutorial.
    /// </summary>
    public HexMetadata[] TutorialHexPool;

    /// <summary>
    /// GetZoneData and ZoneToHexPool map Tutorial and unlisted zones to Jungle, so Jungle must be
    /// assigned even when other zones are used.
    /// </summary>
    public ZoneData Jungle = null;
    public ZoneData Swamp = null;
    public ZoneData Desert = null;
    public ZoneData Snow = null;
    public ZoneData Atlantis = null;

    /// <summary>
    /// Each is initialised once in Awake and handed out by GetDifficultyModifier for its hardness.
    /// </summary>
    public DifficultyModifier EasyIslandSettings;
    public DifficultyModifier MediumIslandSettings;
    public DifficultyModifier HardIslandSettings;

    /// <summary>
    /// Holds every cap the Add*SegmentCap methods instantiate, so that Clear can destroy them.
    /// </summary>
    private List<GameObject> _caps = new List<GameObject>();
    private List<GameObject> _linkedCaps = new List<GameObject>();
    /// <summary>
    /// Indexed by segment count minus one: entry 0 caps one land neighbour, entry 1 caps two and
    /// entry 2 caps three, so the pool needs at least three entries.
    /// </summary>
    public CapMetadata[] CapPool;

    public GenerationSettings GenerationSettings;

    // Stores the axial mapping
    private GeneratorEngine _generatorEngine;

    public HexMetadata NullHex;

    public NavManager NavManager { get; private set; }

    public Blocker BlockerPrefab;

    public StoneDoor PrefabStoneDoor;

    public GameObject PrefabKey = null;

    /// <summary>
    /// Generate reads these flags from MainScript.Main.MapGenerator, not from this instance.
    /// </summary>
    public bool GenerateFromSeed;
    public int Seed;

    /// <summary>
    /// These forwarding accessors dereference _generatorEngine, which only a Generate call creates,
    /// so reading them before the first Generate throws a NullReferenceException.
    /// </summary>
    public Dictionary<Vector2, GameObject> Map
    {
        get
        {
            return _generatorEngine.Map;
        }
    }

    public List<Tuple<Vector2, Vector2>> RegionLinks
    {
        get
        {
            return _generatorEngine.RegionLinks;
        }
    }

    public List<Tuple<Vector2, Vector2>> Links
    {
        get
        {
            return _generatorEngine.Links;
        }
    }

    private float _hexSize;

    public float HexSize
    {
        get
        {
            return _hexSize;
        }
    }

    public GameObject PrefabTablet = null;
    public GameObject PrefabTreasure = null;

    public Dictionary<eCrewType, GameObject> ArchetypeToPrefab = null;

    public LayerMask SpawnSurface;

    /// <summary>
    /// Every cap method compares EmbarkPoint.PerimeterAxial, so the link must exist before
    /// GenerateCaps runs.
    /// </summary>
    public BeachLink EmbarkPoint
    {
        get
        {
            return _generatorEngine.EmbarkLink;
        }
        set
        {
            _generatorEngine.EmbarkLink = value;
        }
    }
    /// <summary>
    /// Claimed by the first cap placed on the embark perimeter cell, and caps placed there after it
    /// are not recorded.
    /// </summary>
    public CapMetadata EmbarkCap { get; set; }
    /// <summary>
    /// Land hexes joined to the embark cap; GenerateTargetHex steers away from regions that contain
    /// any of them.
    /// </summary>
    public List<Vector2> EmbarkRoomConnects { get; set; }
    public List<GameObject> Caps { get { return _caps; } }
    public List<GameObject> LinkedCaps { get { return _linkedCaps; } }

    //Start Top, Right Top, Right Bottom, Bottom, Left Bottom, Left Top 
    public static Vector2[] NeighourOffsets =
    {
        new Vector2(0,-1),
        new Vector2(1,-1),
        new Vector2(1,0),
        new Vector2(0,1),
        new Vector2(-1,1),
        new Vector2(-1,0),
    };

    /// <summary>
    /// Entry i is the negation of NeighourOffsets[i], which is the same as NeighourOffsets[(i + 3)
    /// % 6], the opposite direction; for example entry 1 is (-1,1) against (1,-1).
    /// </summary>
    public static Vector2[] WallNeighbourOffset =
    {
        new Vector2(0,1),
        new Vector2(-1,1),
        new Vector2(-1,0),
        new Vector2(0,-1),
        new Vector2(1,-1),
        new Vector2(1,0),
    };

    private StateGenerate _stateGenerate;

    /// <summary>
    /// Set by Generate and read later by BossPrefabForZone.
    /// </summary>
    private eZone _zone;
    public StateGenerate StateGenerate
    {
        get { return _stateGenerate; }
    }

    public eZone Zone
    {
        get{ return _zone;}
    }

    /// <summary>
    /// Jungle and Tutorial have no case here, so they get an empty array rather than Jungle's
    /// swaps.
    /// </summary>
    public MaterialSwap[] GetTextureSwapsForZone(eZone zone)
    {
        switch (zone)
        {
            case eZone.Snow:
                return Snow.MaterialSwaps;
            case eZone.Swamp:
                return Swamp.MaterialSwaps;
            case eZone.Desert:
                return Desert.MaterialSwaps;
            case eZone.Atlantis:
                return Atlantis.MaterialSwaps;

            default:
                return new MaterialSwap[0];
        }

    }

    /// <summary>
    /// Stamps each cap prefab with its position in CapPool and creates EmbarkRoomConnects. Clear
    /// and the cap methods use that list without a null check, so Awake must run before them.
    /// </summary>
    private void Awake()
    {
        EasyIslandSettings.Init();
        MediumIslandSettings.Init();
        HardIslandSettings.Init();

        NavManager = FindObjectOfType<NavManager>();

        for (int i = 0; i < CapPool.Length; i++)
        {
            CapPool[i].CapPoolIndex = i;
        }

        EmbarkRoomConnects = new List<Vector2>();
    }

    private void Verify(ZoneData z)
    {
        for (int i = 0; i < z.HexPool.Length; i++)
        {
            if (z.HexPool[i].TabletAndKeySpawnLocators.Length < REQUIRED_ITEM_SPAWN_LOCATORS)
            {
            }

            for (int j = 0; j < z.HexPool[i].TabletAndKeySpawnLocators.Length; j++)
            {
                if (z.HexPool[i].TabletAndKeySpawnLocators[j] == null)
                {
                }

                // Check parent active states
                GameObject go = z.HexPool[i].TabletAndKeySpawnLocators[j];
                bool activeState = true;
                GameObject t = go;
                while(t!=null)
                {
                    if (!t.activeSelf)
                    {
                        activeState = false;
                        break;
                    }
                    t = t.transform.parent.gameObject;
                    if(t == z.HexPool[i].gameObject)
                    {
                        break;
                    }
                }
            }

            if (z.HexPool[i].TreasureSpawnLocators.Length < REQUIRED_TREASURE_SPAWN_LOCATORS)
            {
            }

            for (int j = 0; j < z.HexPool[i].TreasureSpawnLocators.Length; j++)
            {
                if (z.HexPool[i].TreasureSpawnLocators[j] == null)
                {
                }

                // Check parent active states
                GameObject go = z.HexPool[i].TreasureSpawnLocators[j];
                bool activeState = true;
                GameObject t = go;
                while(t!=null)
                {
                    if (!t.activeSelf)
                    {
                        activeState = false;
                        break;
                    }
                    t = t.transform.parent.gameObject;

                    if(t == z.HexPool[i].gameObject)
                    {
                        break;
                    }
                }
            }
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// n is interior only when both ring neighbours, n−1 and n+1 passed through U.FMod with 6, are
    /// in the shore. For shore {1,2,3}, 2 has both 1 and 3 and returns false, while 1 lacks 0 and
    /// returns true.
    /// </summary>
    private static bool IsShoreEnd(int n, List<int> shoreIndices)
    {
        int L1 = (int)U.FMod(n - 1,6);
        int R1 = (int)U.FMod(n + 1,6);

        if (shoreIndices.Contains(L1) && shoreIndices.Contains(R1))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// For target 2 only x = 1 or x = 3 returns true, which is how case 5 of GenerateCaps finds the
    /// direction beside a removed shore end.
    /// </summary>
    private bool IsNeighbour(int target, int x)
    {
        int L = (int) U.FMod(target - 1,6);
        int R = (int) U.FMod(target + 1,6);

        return x == L || x == R;
    }

    /// <summary>
    /// Rebuilds an island from a stored room list rather than generating it. The rooms are placed
    /// pass by pass, then EmbarkPoint is set from the description, caps are built and the master
    /// graph is awaited.
    /// </summary>
    public IEnumerator Generate(StateGenerate stateGenerate, eZone zone, IslandDescription description)
    {
        _zone = zone;
        _stateGenerate = stateGenerate;

        // Fixes Unity's global random state before anything in this run draws from it.
        if (MainScript.Main.MapGenerator.GenerateFromSeed) UnityEngine.Random.seed = MainScript.Main.MapGenerator.Seed;

        HexMetadata[] pool = null;

        // A tutorial journey ignores the zone and always uses TutorialHexPool.
        if (MainScript.Main.JourneyData.IsTutorial)
        {
            pool = MainScript.Main.MapGenerator.TutorialHexPool;
        }
        else
        {
            pool = ZoneToHexPool(zone);
        }

        if (IsPoolEmpty(pool))
        {
            Debug.Log("ERROR: The Room Prefab Pool is empty, no maps can be generated.");
            stateGenerate.GenerateStep = StateGenerate.eGenerateStep.FailedToGenerateHex;
            yield break;
        }

        // For radius r this is 2·sqrt(r² − (r/2)²) = r·√3, the hex's flat-to-flat width.
        _hexSize = Mathf.Sqrt(HexRadius * HexRadius - HexRadius / 2 * (HexRadius / 2)) * 2;

        // A fresh engine is made on every call, and all map, link and region accessors read the
        // most recent one.
        _generatorEngine = new GeneratorEngine(GenerationSettings, IslandObject, pool, NullHex);

        // Works on a copy so that removing placed rooms leaves description.RoomList unchanged.
        List<RoomDescription> roomList = new List<RoomDescription>(description.RoomList);

        // Seeding the perimeter with the origin lets the first pass place a room at (0,0).
        _generatorEngine.Perimeter.Add(new Vector2(0, 0));

        // Each pass places every remaining room whose position is in the engine's Perimeter. Rooms
        // not yet in Perimeter wait for a later pass.
        while (roomList.Count > 0)
        {

            // Iterate from the back so we remove elements from the list safely
            bool addedAroom = false;
            for (int i=roomList.Count-1;i>= 0;i--)
            {
                RoomDescription room = roomList[i];

                Vector2 currentAxial = new Vector2(room.AxialX, room.AxialY);
                
                // The forced dock position is never filled with a room, even when it is in
                // Perimeter.
                if (_generatorEngine.Perimeter.Contains(currentAxial) && currentAxial != _generatorEngine.ForcedDockPos)
                {
                    GameObject land = _generatorEngine.CreateNewLand(currentAxial, GetHexPrefabByName(pool, room.Name), room.Rotation);
                    MainScript.Main.Island.AxialToRoom[currentAxial] = land;
                    roomList.Remove(room);
                    addedAroom = true;
                }
            }

            // A pass that places nothing while rooms remain would repeat forever, so the run fails
            // instead.
            if (!addedAroom && roomList.Count > 0)
            {
                Debug.Log("Cannot build island that's not fully connected." + U.ListToString(roomList));
                stateGenerate.GenerateStep = StateGenerate.eGenerateStep.FailedToGenerateHex;
                yield break;
            }
            
            

            // Yields one frame per pass.
            yield return 0;
        }

        // Must come before GenerateCaps, because every cap method reads
        // EmbarkPoint.PerimeterAxial.
        EmbarkPoint = new BeachLink(description.BoatPerimPos, description.BoatLandkPos);

        Debug.Log("Map count: "+this.Map.Values.Count);
        foreach (var kvp in Map.Values)
        {
            Debug.Log(kvp.gameObject.name);
        }
        GenerateCaps(this.Map.Values.ToList());

        yield return StartCoroutine(GenerateMasterGraph(this.Map.Values.ToArray()));

        stateGenerate.GenerateStep = StateGenerate.eGenerateStep.Embark;
    }

    /// <summary>
    /// The first pool entry whose name matches exactly wins, and null is returned when none match.
    /// </summary>
    private GameObject GetHexPrefabByName(HexMetadata[] pool, string name)
    {
        foreach (var poolItem in pool)
        {
            if (poolItem.name == name)
            {
                return poolItem.gameObject;
            }
        }
        return null; 
    }

    /// <summary>
    /// Generates a new island procedurally. A boss island is a single land hex at the origin. Any
    /// other island grows a land mass of CalcLandAmount hexes with the dock forced to (-1,1).
    /// Regions are built next, then caps and the master graph, in that order.
    /// </summary>
    public IEnumerator Generate(StateGenerate stateGenerate, eZone zone)
    {
        _zone = zone;
        _stateGenerate = stateGenerate;

        HexMetadata[] pool = ZoneToHexPool(zone);

        if (MainScript.Main.MapGenerator.GenerateFromSeed) UnityEngine.Random.seed = MainScript.Main.MapGenerator.Seed;

        if (IsPoolEmpty(pool))
        {
            Debug.Log("ERROR: The Room Prefab Pool is empty, no maps can be generated.");
            stateGenerate.GenerateStep = StateGenerate.eGenerateStep.FailedToGenerateHex;
            yield break;
        }

        _hexSize = Mathf.Sqrt(HexRadius * HexRadius - HexRadius / 2 * (HexRadius / 2)) * 2;

        _generatorEngine = new GeneratorEngine(GenerationSettings, IslandObject, pool, NullHex);

        if (stateGenerate.IslandDef.Boss)
        {
            _generatorEngine.Perimeter.Add(new Vector2(0,0));
            _generatorEngine.CreateNewLand(new Vector2(0, 0), null, 0);
        }
        else
        {
            // Set before the land-mass pass starts; the room-list overload also checks
            // ForcedDockPos so that it skips this cell.
            _generatorEngine.ForcedDockPos = new Vector2(-1, 1);
            yield return StartCoroutine(_generatorEngine.GenerateLandMassCR(this, stateGenerate.CalcLandAmount()));
        }

        // Regions are built after all land exists, and GenerateCaps follows so that it sees the
        // finished Map and Perimeter.
        yield return StartCoroutine(_generatorEngine.GenerateRegionsCR(this));

        GenerateCaps(this.Map.Values.ToList());

        yield return StartCoroutine(GenerateMasterGraph(this.Map.Values.ToArray()));

        stateGenerate.GenerateStep = StateGenerate.eGenerateStep.Embark;
    }

    /// <summary>
    /// Tutorial and unlisted zones share Jungle's pool.
    /// </summary>
    private HexMetadata[] ZoneToHexPool(eZone zone)
    {
        switch (zone)
        {
            case eZone.Tutorial:
                return Jungle.HexPool;
            case eZone.Jungle:
                return Jungle.HexPool;
            case eZone.Swamp:
                return Swamp.HexPool;
            case eZone.Desert:
                return Desert.HexPool;
            case eZone.Snow:
                return Snow.HexPool;
            case eZone.Atlantis:
                return Atlantis.HexPool;
            default:
                return Jungle.HexPool;
        }
    }

    /// <summary>
    /// For each hex it finds neighbours by testing every other hex with AreNeighbours, maps them
    /// back to array indexes and records index pairs. It yields once per neighbour entry, so a
    /// large island spreads this work across frames. NavManager.AnnotateNodes runs only after every
    /// hex is processed.
    /// </summary>
    private IEnumerator GenerateMasterGraph(GameObject[] hexes)
    {
        List<Tuple<int, int>> hexNeighbourLinks = new List<Tuple<int, int>>();
        // The Key in our list is the key, now associate with this the connection to other keys
        for (int i = 0; i < hexes.Length; i++)
        {
            var hex = hexes[i].GetComponent<HexMetadata>();
            var axialPos = hex.Axial;

            // Find game objects by axial position
            var neighboursGo = hexes.Where(x => AreNeighbours(hexes[i], x)).ToList();

            // Map these to their indexes
            var neighbours =
                new List<int>();
            for (int j = 0; j < hexes.Length; j++)
                if (neighboursGo.Contains(hexes[j])) neighbours.Add(j);

            // Now add neighbour links if not already added
            for (int j = 0; j < neighbours.Count; j++)
            {
                int ni = neighbours[j];

                Tuple<int, int> t1 = new Tuple<int, int>(i, ni);
                Tuple<int, int> t2 = new Tuple<int, int>(ni, i);

                if (!hexNeighbourLinks.Contains(t1) && !hexNeighbourLinks.Contains(t2))
                {
                    hexNeighbourLinks.Add(t1);
                }

                yield return 0;
            }
        }

        NavManager.AnnotateNodes();

    }

    /// <summary>
    /// True when B's axial equals A's plus one of the six offsets; no offset is zero, so a hex
    /// never counts as its own neighbour.
    /// </summary>
    private bool AreNeighbours(GameObject hexA, GameObject hexB)
    {
        Vector2 a = hexA.GetComponent<HexMetadata>().Axial;
        Vector2 b = hexB.GetComponent<HexMetadata>().Axial;

        for (int i = 0; i < NeighourOffsets.Length; i++)
        {
            if (a + NeighourOffsets[i] == b)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Chooses caps by how many land neighbours a perimeter cell has. Directions that form one run
    /// share one cap of up to three segments, and separate runs get separate caps, because no cap
    /// prefab spans more than three segments.
    /// </summary>
    private void GenerateCaps(List<GameObject> productionSet)
    {
        var perimHexes = GeneratePerimeterHexData(productionSet);

        foreach (var hex in perimHexes)
        {
            switch (hex.ParentCount)
            {
                case 1:
                    AddOneSegmentCap(hex);
                    break;
                case 2:
                    // @HACK we have a stupid angle which we detect by having to cap hexes
                    // which are not bordering, this check bascially makes it so that
                    // they fall through to use the TWO cap
                    if (Mathf.Abs((int)U.FMod(hex.Connections[0] - hex.Connections[1],6)) == 1 ||
                        // Checks to handle edge cases of HEX cycle overflow
                        (hex.Connections[0] == 0 && hex.Connections[1] == 1) ||
                        (hex.Connections[0] == 3 && hex.Connections[1] == 4) ||
                        (hex.Connections[0] == 2 && hex.Connections[1] == 3) ||
                        (hex.Connections[0] == 1 && hex.Connections[1] == 2) ||
                        (hex.Connections[0] == 5 && hex.Connections[1] == 0) ||
                        (hex.Connections[0] == 4 && hex.Connections[1] == 5))
                    {
                        AddTwoSegmentCap(hex);
                    }
                    else
                    {

                        if (hex.Axial == new Vector2(1, -4))
                        {
                            Debug.Log("Adding two small segments.");
                        }
                        // For a pair that is not adjacent, such as connections 0 and 3 on opposite
                        // sides, the cell is split into two single-parent copies that each get a
                        // one-segment cap.
                        var hD = new PerimHexData(hex.Axial, hex.Position);
                        hD.AddParent(hex.Parents[0], hex.Connections[0]);

                        var hD2 = new PerimHexData(hex.Axial, hex.Position);
                        hD2.AddParent(hex.Parents[1], hex.Connections[1]);

                        AddOneSegmentCap(hD);
                        AddOneSegmentCap(hD2);
                    }
                    break;
                case 3:
                    // these are special cases, in which we have 3 parents
                    // but only generate one 3 segment cap or two (in the case
                    // they are different parts of the hexagon shore line)
                    var res = AreNumbersConsecutive(hex.Connections);
                    if (res)
                    {
                        AddThreeSegmentCap(hex); // can generate valid caps using 3 pieces
                    }
                    else
                    {
                        // Here the three directions are not one run, for example {1,2,4}, which
                        // gives buckets {1,2} and {4} and so one two-segment cap and one
                        // one-segment cap.
                        var buckets = CreateConsecutiveNumberBuckets(new List<int>(hex.Connections));
                        BucketsToCaps(hex, buckets);

                    }
                    break;
                case 4:
                    //Based on the total, create the split into buckets of 3,1 or 2,2 etc..
                    //Generate 3 caps for these cases and flip them depending on the bucket arangement
                    {
                        var buckets = CreateConsecutiveNumberBuckets(new List<int>(hex.Connections));

                        // When all four directions form one run, a shore end is split off, because
                        // a four-segment cap does not exist. For a bucket [1,2,3,4], 1 is the
                        // first shore end, so the buckets become [2,3,4] and [1].
                        if (buckets.Count == 1)
                        {
                            int x = buckets[0].FindIndex(mu=>IsShoreEnd(mu, buckets[0]));
                            int remX = buckets[0][x];
                            buckets[0].RemoveAt(x);
                            buckets.Add(new List<int>(new int[] { remX }));
                        }

                        BucketsToCaps(hex, buckets);

                        // if we have 4 big bucket find the END of the chain and remove it
                        // into its own bucket, the END is either end of the linked list
                        // or in our case the NORTH facing index into a bucket when we map back
                        // to the hex (the shore always faces north).
                        // This will be the known buckets 3,1 case.
                    }
                    break;
                case 5:
                    {
                        //Need to eliminate 1 segment (the beginning or end of shore bucket)
                        //Such that we create a 3,2 arangement of buckets
                        var buckets = CreateConsecutiveNumberBuckets(new List<int>(hex.Connections));

                        // For a bucket [0,1,2,3,4], 0 is the first shore end (1 has both 0 and 2).
                        // Its ring neighbour 1 is pulled out with it, leaving buckets [2,3,4] and
                        // [0,1].
                        int v = buckets[0].FindIndex(mv=>IsShoreEnd(mv,buckets[0]));
                        int sub1 = buckets[0][v];
                        buckets[0].RemoveAt(v);
                        int vv = buckets[0].FindIndex(x => IsNeighbour(sub1,x));
                        int sub2 = buckets[0][vv];
                        buckets[0].RemoveAt(vv);
                        buckets.Add(new List<int>(new int[] { sub1, sub2 }));

                        BucketsToCaps(hex, buckets);
                    }
                    break;
                // With land on all six sides, two fixed three-segment caps cover directions 0–2
                // and 3–5.
                case 6:
                    U.Printf("6 MAP!");
                    var bs = new List<List<int>>();
                    bs.Add(new List<int>(new int[] { 0, 1, 2 }));
                    bs.Add(new List<int>(new int[] { 3, 4, 5 }));
                    BucketsToCaps(hex, bs);
                    break;
                default:
                    break;
            }

            hex.DebugGameObject = gameObject;

        }


    }

    /// <summary>
    /// Both null and zero length count as empty, and Generate then fails before creating an engine.
    /// </summary>
    private bool IsPoolEmpty(HexMetadata[] pool)
    {
        return pool == null || pool.Length == 0;
    }

    private void CreateDebugPerimeterMarkers(List<PerimHexData> perimHexes)
    {
        foreach (var hex in perimHexes)
        {
            GameObject hGo = Instantiate(DefaultPerimPrefab, hex.Position, Quaternion.identity) as GameObject;

            hGo.GetComponentInChildren<TextMesh>().text = string.Format("{0}", hex.ParentCount);

            hex.DebugGameObject = hGo;

            AttachDebugInfo(hex, hex.Connections);
        }

    }

    /// <summary>
    /// Copies the parents named by each bucket, in bucket order, by looking each direction up in
    /// hex.Connections, so the copy's Connections follow the bucket's order. Buckets of one to
    /// three directions get the matching cap, and a bucket of any other size produces nothing.
    /// </summary>
    private void BucketsToCaps(PerimHexData hex, List<List<int>> buckets)
    {
        foreach (var bucket in buckets)
        {
            var copy = new PerimHexData(hex.Axial, hex.Position);
            for (int j = 0; j < bucket.Count; j++)
            {
                var hexConnectionId = hex.Connections.FindIndex(x => x == bucket[j]);
                copy.AddParent(hex.Parents[hexConnectionId], hex.Connections[hexConnectionId]);
            }
            if (copy.ParentCount == 1)
                AddOneSegmentCap(copy);
            else
                if (copy.ParentCount == 2)
                AddTwoSegmentCap(copy);
            else if (copy.ParentCount == 3)
                AddThreeSegmentCap(copy);
        }
    }

    /// <summary>
    /// Consumes numberList, which is why callers pass a new List. Each bucket grows breadth-first
    /// by pulling in the remaining numbers that are one step away on the ring from any member.
    /// Input [1,2,4,5] gives [1,2] and then [4,5].
    /// </summary>
    private List<List<int>> CreateConsecutiveNumberBuckets(List<int> numberList)
    {
        List<List<int>> result = new List<List<int>>();
        while (numberList.Count > 0)
        {
            int number = numberList[0];
            int bucketIndex = 0;
            numberList.RemoveAt(0);
            List<int> bucket = new List<int>();
            result.Add(bucket);
            bucket.Add(number);
            while (bucketIndex < bucket.Count)
            {
                List<int> itemsToAdd = numberList.FindAll(x => x == U.FMod(bucket[bucketIndex] + 1,6) || x == U.FMod(bucket[bucketIndex] - 1,6));

                foreach (var item in itemsToAdd)
                {
                    numberList.Remove(item);
                }
                bucket.AddRange(itemsToAdd);
                bucketIndex++;
            }
        }
        return result;
    }

    /// <summary>
    /// Fails as soon as an entry has neither ring neighbour in the list. With three entries,
    /// passing means no direction stands alone, so {1,2,4} fails at 4.
    /// </summary>
    private bool AreNumbersConsecutive(List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int L = (int)U.FMod(list[i] - 1,6);
            int R = (int)U.FMod(list[i] + 1,6);
            if (!list.Contains(L) && !list.Contains(R)) return false;
        }
        return true;
    }

    /// <summary>
    /// Uses CapPool[2] for a three-parent cell and rotates it in 60° steps. The cap is parented to
    /// the island, registered on all three parent hexes and in _caps, and, on the embark cell,
    /// recorded only for parents that the engine links to that cell.
    /// </summary>
    private void AddThreeSegmentCap(PerimHexData hex)
    {
        int i = hex.ParentCount - 1;
        GameObject prefab = CapPool[i].gameObject;

        GameObject go = Instantiate(prefab);
        CapMetadata cap = go.GetComponent<CapMetadata>();
        cap.CapPoolIndex = i;

        go.transform.position = hex.Position;
        int conA = hex.Connections[0];
        int conB = hex.Connections[1];
        int conC = hex.Connections[2];

        int n = (conA + 3) % 6;
        int n2 = (conB + 3) % 6;
        int n3 = (conC + 3) % 6;
        int fmdA = (int)U.FMod(n - 3,6);
        int fmdB = (int)U.FMod(n2 - 3,6);
        int fmdC = (int)U.FMod(n3 - 3,6);

        int cnt = Mathf.Max(new int[]
                {
		            fmdA,
		            fmdB,
		            fmdC
                });

        List<int> xs = new List<int>(new int[] { n, n2, n3 });

        // Handles the wiered cycle overflow case
        if (xs.Contains(4) && xs.Contains(3) && xs.Contains(2))
        {
            cnt = 0;
        }
        else
        if (xs.Contains(5) && xs.Contains(0) && xs.Contains(1))
        {
            cnt = 3;
        }
        else if (xs.Contains(2) && xs.Contains(0) && xs.Contains(1))
        {
            cnt = 4;
        }
        else if (xs.Contains(3) && xs.Contains(4) && xs.Contains(5))
        {
            cnt = 1;
        }
        else if (xs.Contains(4) && xs.Contains(5) && xs.Contains(0))
        {
            cnt = 2;
        }

        go.transform.rotation = Quaternion.AngleAxis(60 * cnt, Vector3.up);

        go.transform.parent = IslandObject.transform;
        hex.Parents[0].Caps.Add(go);
        hex.Parents[1].Caps.Add(go);
        hex.Parents[2].Caps.Add(go);

        _caps.Add(go);

        // Only parents with an engine link to the perimeter cell join EmbarkRoomConnects, though
        // EmbarkCap is claimed either way.
        if (EmbarkPoint.PerimeterAxial == hex.Axial && EmbarkCap == null)
        {
            if (_generatorEngine.ContainsLink(hex.Parents[0].Axial, hex.Axial))
            {
                hex.Parents[0].LinkedCaps.Add(go);
                EmbarkRoomConnects.Add(hex.Parents[0].Axial);
            }
            if (_generatorEngine.ContainsLink(hex.Parents[1].Axial, hex.Axial))
            {
                hex.Parents[1].LinkedCaps.Add(go);
                EmbarkRoomConnects.Add(hex.Parents[1].Axial);
            }
            if (_generatorEngine.ContainsLink(hex.Parents[2].Axial, hex.Axial))
            {
                hex.Parents[2].LinkedCaps.Add(go);
                EmbarkRoomConnects.Add(hex.Parents[2].Axial);
            }

            EmbarkCap = cap;
        }
    }

    /// <summary>
    /// Uses CapPool[1] for a two-parent cell; registration and the embark handling mirror the
    /// three-segment version for two parents.
    /// </summary>
    private void AddTwoSegmentCap(PerimHexData hex)
    {
        int i = hex.ParentCount - 1;
        GameObject prefab = CapPool[i].gameObject;

        GameObject go = Instantiate(prefab);
        CapMetadata cap = go.GetComponent<CapMetadata>();
        cap.CapPoolIndex = i;
        go.transform.position = hex.Position;
        int conA = hex.Connections[0];
        int conB = hex.Connections[1];

        int n = (conA + 3) % 6;
        int n2 = (conB + 3) % 6;
        int fmd = (int)U.FMod(n - 3,6);
        int fmd2 = (int)U.FMod(n2 - 3,6);
        int cnt = Mathf.Max(fmd, fmd2);

        // n values of 3 and 2 mean connections 0 and 5, the pair that wraps around the ring, and
        // these get rotation 0.
        if (n == 3 && n2 == 2 || n2 == 3 && n == 2)
        {
            cnt = 0;
        }

        go.transform.rotation = Quaternion.AngleAxis(60 * cnt, Vector3.up);

        go.transform.parent = IslandObject.transform;
        hex.Parents[0].Caps.Add(go);
        hex.Parents[1].Caps.Add(go);

        _caps.Add(go);


        if (EmbarkPoint.PerimeterAxial == hex.Axial && EmbarkCap == null)
        {
            if (_generatorEngine.ContainsLink(hex.Parents[0].Axial, hex.Axial))
            {
                hex.Parents[0].LinkedCaps.Add(go);
                EmbarkRoomConnects.Add(hex.Parents[0].Axial);
            }
            if (_generatorEngine.ContainsLink(hex.Parents[1].Axial, hex.Axial))
            {
                hex.Parents[1].LinkedCaps.Add(go);
                EmbarkRoomConnects.Add(hex.Parents[1].Axial);
            }

            EmbarkCap = cap;
        }
    }

    /// <summary>
    /// Uses CapPool[0]. Unlike the wider caps, on the embark cell it records its single parent
    /// without checking for an engine link.
    /// </summary>
    private void AddOneSegmentCap(PerimHexData hex)
    {
        int i = hex.ParentCount - 1;
        GameObject prefab = CapPool[i].gameObject;

        var go = Instantiate(prefab);
        var cap = go.GetComponent<CapMetadata>();
        go.transform.position = hex.Position;
        cap.CapPoolIndex = i;

        int con = hex.Connections[0];
        int n = (con + 3) % 6;
        // C#'s % keeps the sign, so n2 can be negative. For con = 4, n = 1 and n2 = −2, giving
        // −120°, the same facing as 240° = 60 × con.
        int n2 = (n - 3) % 6;

        go.transform.rotation = Quaternion.AngleAxis(60 * n2, Vector3.up);

        go.transform.parent = IslandObject.transform;
        hex.Parents[0].Caps.Add(go);

        _caps.Add(go);

        if (EmbarkPoint.PerimeterAxial == hex.Axial && EmbarkCap == null)
        {
            hex.Parents[0].LinkedCaps.Add(go);
            EmbarkRoomConnects.Add(hex.Parents[0].Axial);

            EmbarkCap = cap;
        }
    }

    /// <summary>
    /// Components are truncated to int before the distance is taken.
    /// </summary>
    public static int ManhattanDistanceHex(Vector2 a, Vector2 b)
    {
        return ManhattanDistanceHex((int)a.x, (int)a.y, (int)b.x, (int)b.y);
    }

    /// <summary>
    /// Axial hex distance. For (0,0) and (2,-1) it is (2 + 1 + |0 − 1|) / 2 = 2.
    /// </summary>
    public static int ManhattanDistanceHex(int x1, int y1, int x2, int y2)
    {

        return (
            Mathf.Abs(x1 - x2) +
            Mathf.Abs(y1 - y2) +
            Mathf.Abs((x1 + y1) - (x2 + y2))
            ) / 2;
    }

    /// <summary>
    /// Returns 0 for an empty list, and otherwise the largest hex distance from origin.
    /// </summary>
    public int FindMaxDistance(Vector2 origin, List<HexMetadata> hexes)
    {
        int distance = 0;
        foreach (var hex in hexes)
        {
            var val = ManhattanDistanceHex(origin, hex.Axial);
            distance = Mathf.Max(distance, val);
        }
        return distance;
    }

    /// <summary>
    /// Builds one record per perimeter cell, listing each neighbouring land hex together with the
    /// direction index i that leads to it. Cells with no land neighbour are dropped. The hexset
    /// argument is not read; the engine's Perimeter and this Map drive the result.
    /// </summary>
    public List<PerimHexData> GeneratePerimeterHexData(List<GameObject> hexset)
    {
        List<PerimHexData> perimHexes = new List<PerimHexData>();

        foreach (Vector2 item in _generatorEngine.Perimeter)
        {
            PerimHexData hd = new PerimHexData(item, new Vector3());

            for (int i = 0; i < NeighourOffsets.Length; i++)
            {
                Vector2 all = item + NeighourOffsets[i];

                // Only hexes whose Terrain is Land count as parents.
                if (this.Map.ContainsKey(all) && this.Map[all].GetComponent<HexMetadata>().Terrain == eTerrain.Land)
                {
                    hd.AddParent(this.Map[all].GetComponent<HexMetadata>(),i);
                }
            }

            if (hd.ParentCount > 0)
            {
                // Only kept cells get a world position.
                hd.Position = _generatorEngine.AxialToWorldSpace(hd.Axial);
                perimHexes.Add(hd);
            }
        }


        return perimHexes;
    }

    /// <summary>
    /// Returns six shore segments whose points sit hexSize/2 from the centre, rotated 60° apart
    /// about the up axis. With a HexSize of 76.21, each point lies 38.1 units out, which is the
    /// apothem, at the middle of an edge. The forward vector is the unit heading.
    /// </summary>
    public static List<Shore> GetShoreLine(Vector3 hexPos, float hexSize)
    {
        List<Shore> s = new List<Shore>();

        Vector3 heading = new Vector3(hexSize / 2f, 0, 0);
        for (int i = 0; i < 6; i++)
        {
            Quaternion rot = Quaternion.AngleAxis(60 * i, Vector3.up);
            Vector3 headingChange = rot * heading;
            Vector3 c_p = hexPos + headingChange;

            headingChange.Normalize();
            Shore shore = new Shore(c_p, headingChange, hexSize);
            s.Add(shore);
        }

        return s;
    }

    /// <summary>
    /// hex.DebugGameObject must already be set, since the markers are placed from its position at
    /// 0.75 of half the hex size along each shore. Shore i is tinted red when (i + 3) % 6 is a
    /// connection, so shore 0 is red for connection 3.
    /// </summary>
    public void AttachDebugInfo(PerimHexData hex, List<int> parentConnection = null)
    {
        if (parentConnection == null) parentConnection = new List<int>();

        var shoreLine = GetShoreLine(hex.Position, HexSize);
        for (int i = 0; i < shoreLine.Count; i++)
        {
            Vector3 p = hex.DebugGameObject.transform.position + shoreLine[i].ForwardVector * HexSize / 2f * 0.75f;

            GameObject go = Instantiate(DebugMarker, p, Quaternion.identity) as GameObject;
            TextMesh textMesh = go.GetComponentInChildren<TextMesh>();

            int ind = (i + 3) % 6;
            if (parentConnection.Contains(ind))
            {
                go.GetComponentInChildren<MeshRenderer>().material.color = Color.red;
            }
            textMesh.text = string.Format("{0}", i);
        }
    }

    /// <summary>
    /// Does a linear scan by reference over the map's objects, and returns null for an object not
    /// in the map.
    /// </summary>
    public HexMetadata FindHex(GameObject gameObject)
    {
        foreach (var item in Map.Values)
        {
            if (item == gameObject)
            {
                return item.GetComponent<HexMetadata>();
            }
        }
        return null;
    }


    /// <summary>
    /// Returns null when the engine's region is not a BasicRegion.
    /// </summary>
    public BasicRegion GetRegion(Vector2 axial)
    {
        IRegion region = _generatorEngine.GetRegion(axial);
        return region as BasicRegion;
    }

    /// <summary>
    /// Destroys every tracked cap and empties _caps and EmbarkRoomConnects, and also lets the
    /// engine clear itself, so that a new Generate starts without stale caps or embark data.
    /// </summary>
    public void Clear()
    {
        EmbarkCap = null;

        if (_generatorEngine != null) _generatorEngine.Clear();

        for (int i = 0; i < _caps.Count; i++)
        {
            if (_caps[i] != null)
            {
                Destroy(_caps[i]);
                _caps[i] = null;
            }
        }
        _caps.Clear();

        EmbarkRoomConnects.Clear();
    }

    public List<IRegion> Regions
    {
        get{
            return _generatorEngine._regions;
        }
    }

    /// <summary>
    /// Picks a random hex from a random region that contains none of the embark rooms. If every
    /// region contains one, it falls back to all regions.
    /// </summary>
    public Vector2 GenerateTargetHex()
    {
        // Chose region not connected to the embark rooms
        List<IRegion> regions = new List<IRegion>();
        for(int j = 0; j < Regions.Count; j++)
        {
            bool connected = false;
            for(int i = 0; i < EmbarkRoomConnects.Count; i++)
            {
                if(Regions[j].Contains(EmbarkRoomConnects[i]))
                {
                    connected = true;
                    break;
                }
            }
            if(!connected)
                regions.Add(Regions[j]);
        }

        // Special case, all the regions are connected to an embark room
        if(regions.Count == 0)
        {
            regions = Regions;
        }

        // The int overload of Random.Range excludes the upper bound, so the index stays inside the
        // list.
        int index = UnityEngine.Random.Range(0, regions.Count());
        IRegion region = regions[index];
        return region.RandomHex();
    }

    public ZoneData GetZoneData(eZone zone)
    {
        switch (zone)
        {
            case eZone.Atlantis:
                return Atlantis;
            case eZone.Desert:
                return Desert;
            case eZone.Jungle:
                return Jungle;
            case eZone.Tutorial:
                return Jungle;
            case eZone.Snow:
                return Snow;
            case eZone.Swamp:
                return Swamp;
        }
        return Jungle;
    }

    /// <summary>
    /// Returns null for any hardness other than Easy, Medium or Hard.
    /// </summary>
    internal DifficultyModifier GetDifficultyModifier(eIslandHardness hardness)
    {
        switch (hardness)
        {
            case eIslandHardness.Easy:
                return EasyIslandSettings;
            case eIslandHardness.Medium:
                return MediumIslandSettings;
            case eIslandHardness.Hard:
                return HardIslandSettings;
        }
        return null;
    }

    /// <summary>
    /// Reads the zone from the latest Generate call.
    /// </summary>
    internal GameObject BossPrefabForZone()
    {
        return GetZoneData(_zone).PrefabMiniBoss;
    }

    /*
     * This will see if there is a direct path from A->Dock
     */
    public bool IsPathToDock(Vector2 axialA, Vector2 axialB)
    {
        // Depth-first search from axialA towards the dock at the origin that avoids axialB. A cell
        // counts as reaching the dock as soon as the origin is one of its neighbours, and other
        // moves must follow an engine link into a map cell.
        List<Vector2> visitedNodes = new List<Vector2>();
        visitedNodes.Add(axialA);
        visitedNodes.Add(axialB);

        // axialA itself at the origin counts as already at the dock.
        if (axialA == Vector2.zero) return true;

        for (int i = 0; i < NeighourOffsets.Length; i++)
        {
            var nei = axialA + NeighourOffsets[i];

            // The origin counts as reached from axialA only when it is not the excluded cell.
            if (nei != axialB && nei == Vector2.zero) return true;

            // axialB is never entered, here or deeper in the search, as it starts out visited.
            if (nei == axialB || !_generatorEngine.Map.ContainsKey(nei) || !_generatorEngine.ContainsLink(axialA,nei)) continue;
            
            if (IsPathToDock(nei, visitedNodes)) return true;
		}

        return false;
    }

    /// <summary>
    /// Shares one visited list across the whole recursion, so each cell is expanded at most once
    /// and cycles in the link graph terminate.
    /// </summary>
    private bool IsPathToDock(Vector2 a, List<Vector2> visitedNodes)
    {
        visitedNodes.Add(a);

        for (int i = 0; i < NeighourOffsets.Length; i++)
        {
            var nei = a + NeighourOffsets[i];

            if (nei == Vector2.zero) return true;

            if (visitedNodes.Contains(nei) || !_generatorEngine.Map.ContainsKey(nei) || !_generatorEngine.ContainsLink(a, nei)) continue;
            
            if (IsPathToDock(nei, visitedNodes)) return true;
		}

        return false;

    }


    /*
     * Given a keyRoom that is somewhere deep in a maze, we find a room such that any path
     * FROM that room to the dock, would have to pass through the 'keyRoom'.
     * Effectively creating a room that if KEY is blocked by a door then it can be unblocked
     * by executing a path to this room and taking some path to the exit.
     * The player will have to kill monsters, push blocks, kill bats or perhaps just some optional step
     * 
     * 
     *           (KEYHOLE)  blockedRoom     (END Target)
     *    START ~~~[X]~~~~~~~~[ ]~~~~~~~~~~~[O]
     *             |
     *             |
     *             |      -------------
     *             |      |
     *             |   (blockedRoom)
     *             |      |
     *             |      |   END Target
     *             |      ----->  O
     */
    internal List<HexMetadata> FindRoomForKey(Vector2 keyRoom, Vector2 blockedRoom)
    {
        // Returns the key room plus each linked neighbour of it other than blockedRoom; Map must
        // contain keyRoom or the indexer throws.
        List<HexMetadata> matchingRooms = new List<HexMetadata>();

        // It always works.
        matchingRooms.Add(Map[keyRoom].GetComponent<HexMetadata>());

        // Find a neighbour
        for (int i = 0; i < MapGenerator.NeighourOffsets.Length; i++)
        {
            var n = keyRoom + MapGenerator.NeighourOffsets[i];
            // A neighbour qualifies only if it exists in Map and the engine links it to keyRoom.
            if (n != blockedRoom && Map.ContainsKey(n) && _generatorEngine.ContainsLink(keyRoom, n))
            {
                matchingRooms.Add(Map[n].GetComponent<HexMetadata>());
            }
        }

        return matchingRooms;
    }
}
