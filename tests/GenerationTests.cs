/*
 * Checks the map generator's output after boot. Every room must be reachable from the origin room
 * through links, and rooms are grouped into regions. Shore sides must be capped, target hexes must
 * avoid the embark rooms, and dock path checks must respect a blocked room. ReachableFromDock is a
 * separate breadth-first search over Map and Links that the assertions compare against
 * IsPathToDock. Game.Boot seeds Random with 1234, so the island is the same on each run; one test
 * reseeds to get a different layout.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GenerationTests
{
    /// <summary>
    /// Breadth-first search from (0,0) over MapGenerator.NeighourOffsets. A neighbour is added only
    /// if it is a room, has not been seen, is not the blocked key, and is joined to the current
    /// room by a link in either direction. The origin is always in the result, even when it is the
    /// blocked key.
    /// </summary>
    private static HashSet<Vector2> ReachableFromDock(MapGenerator generator, Vector2? blocked = null)
    {
        HashSet<Vector2> seen = new HashSet<Vector2> { Vector2.zero };
        Queue<Vector2> open = new Queue<Vector2>(seen);
        while (open.Count > 0)
        {
            Vector2 room = open.Dequeue();
            foreach (Vector2 n in MapGenerator.NeighourOffsets.Select(o => room + o))
            {
                if (n != blocked && generator.Map.ContainsKey(n) && !seen.Contains(n) && generator.Links.Any(l => (l.Item1 == room && l.Item2 == n) || (l.Item1 == n && l.Item2 == room)))
                {
                    seen.Add(n);
                    open.Enqueue(n);
                }
            }
        }
        return seen;
    }

    [Fact]
    public void EveryRoomIsLinkedToTheDockAndInARegion()
    {
        MainScript main = Game.Boot();
        MapGenerator generator = main.MapGenerator;

        // Both sequences are sorted by x and then y, so the comparison ignores order: the
        // reachable set must equal the set of rooms.
        Assert.Equal(generator.Map.Keys.OrderBy(k => k.x).ThenBy(k => k.y), ReachableFromDock(generator).OrderBy(k => k.x).ThenBy(k => k.y));
        // The embark point's perimeter coordinate (-1, 1) is not itself a room.
        Assert.False(generator.Map.ContainsKey(new Vector2(-1, 1)));
        Assert.Equal(new Vector2(-1, 1), generator.EmbarkPoint.PerimeterAxial);
        Assert.All(generator.Map.Keys, k => Assert.NotNull(generator.GetRegion(k)));
        // Each region holds between 1 and RoomsPerRegion rooms, and every region link joins two
        // different regions.
        Assert.All(generator.Regions.Cast<BasicRegion>(), r => Assert.InRange(r.Hexes.Count, 1, main.MapGenerator.GenerationSettings.RoomsPerRegion));
        Assert.All(generator.RegionLinks, l => Assert.NotSame(generator.GetRegion(l.Item1), generator.GetRegion(l.Item2)));
        Assert.Contains(Vector2.zero, generator.EmbarkRoomConnects);
    }

    [Fact]
    public void EveryShoreSideIsCappedOnce()
    {
        MainScript main = Game.Boot();
        MapGenerator generator = main.MapGenerator;

        // The ParentCount values summed over the perimeter must equal the caps' pool indices plus
        // one, summed; each cap's name must also start with "Cap" followed by that same number.
        int shoreSides = generator.GeneratePerimeterHexData(generator.Map.Values.ToList()).Sum(p => p.ParentCount);
        int cappedSides = generator.Caps.Sum(c => c.GetComponent<CapMetadata>().CapPoolIndex + 1);
        Assert.Equal(shoreSides, cappedSides);
        Assert.All(generator.Caps, c => Assert.StartsWith("Cap" + (c.GetComponent<CapMetadata>().CapPoolIndex + 1), c.name));
        Assert.All(generator.Map.Values, r => Assert.NotEmpty(r.GetComponent<HexMetadata>().Caps));
        Assert.NotNull(generator.EmbarkCap);
    }

    [Fact]
    public void TargetHexLiesAwayFromTheEmbarkRoomsWhenItCan()
    {
        MainScript main = Game.Boot();
        MapGenerator generator = main.MapGenerator;
        Assert.True(generator.Regions.Count > 1);

        // Target choice is random, so 20 draws are made, and none may land in a region that
        // contains an embark-connected room.
        for (int i = 0; i < 20; i++)
        {
            IRegion region = generator.GetRegion(generator.GenerateTargetHex());
            Assert.DoesNotContain(generator.EmbarkRoomConnects, region.Contains);
        }
    }

    [Fact]
    public void AnEmptyPoolFailsToGenerate()
    {
        MainScript main = Game.Boot(eStartUp.Full);
        // With an empty swamp hex pool, Init stops at FailedToGenerateHex and the island gets no
        // rooms.
        main.MapGenerator.Swamp.HexPool = new HexMetadata[0];
        StateGenerate generate = new StateGenerate(main);
        main.JourneyData.Zone = eZone.Swamp;
        generate.Init(main.JourneyData.Current);

        Assert.Equal(StateGenerate.eGenerateStep.FailedToGenerateHex, generate.GenerateStep);
        Assert.Empty(main.Island.AxialToRoom);
    }

    [Fact]
    public void PathToDockAvoidsTheBlockedRoom()
    {
        MainScript main = Game.Boot();
        // An island where rooms beside the origin were once linked to it through another room.
        UnityEngine.Random.seed = 1;
        main.Warp(eZone.Jungle);
        Game.RunUntil("play");
        MapGenerator generator = main.MapGenerator;
        // A room two links away from the origin, and the room between.
        Vector2 far = generator.Map.Keys.First(k => !generator.Links.Any(l => l.Item1 == Vector2.zero && l.Item2 == k) && k != Vector2.zero
            && generator.Links.Any(l => l.Item2 == k && generator.Links.Any(m => m.Item1 == Vector2.zero && m.Item2 == l.Item1)));
        Vector2 between = generator.Links.First(l => l.Item2 == far).Item1;

        // Blocking a key that is not a room leaves the path intact.
        Assert.True(generator.IsPathToDock(far, new Vector2(99, 99)));
        foreach (var link in generator.Links.Where(l => generator.Map.ContainsKey(l.Item2)))
        {
            // For each link into a room, IsPathToDock with the link's source blocked must match
            // the search with that source blocked, and must be false when the source is the
            // origin. The reverse direction is checked the same way, without that exception.
            Assert.Equal(ReachableFromDock(generator, link.Item1).Contains(link.Item2) && link.Item1 != Vector2.zero, generator.IsPathToDock(link.Item2, link.Item1));
            Assert.Equal(ReachableFromDock(generator, link.Item2).Contains(link.Item1), generator.IsPathToDock(link.Item1, link.Item2));
        }
        // FindRoomForKey lists the far room first and leaves out the blocked room between.
        Assert.Equal(generator.Map[far].GetComponent<HexMetadata>(), generator.FindRoomForKey(far, between)[0]);
        Assert.DoesNotContain(generator.Map[between].GetComponent<HexMetadata>(), generator.FindRoomForKey(far, between));

        // On a larger island, a loop from a room beside the dock room round two rooms further out
        // and back: blocking that room leaves them no way to the dock.
        main.JourneyData.Hardness = eIslandHardness.Hard;
        main.Warp(eZone.Jungle);
        Game.RunUntil("play");
        Vector2[] near = MapGenerator.NeighourOffsets;
        // Picks a neighbour b of the origin that is a room, and two rooms x and a that are beside
        // b and beside each other, where neither x nor a is the origin or next to it.
        Vector2[] loop = (from b in near from x in generator.Map.Keys from a in generator.Map.Keys
            where generator.Map.ContainsKey(b) && near.Contains(x - b) && near.Contains(a - b) && near.Contains(a - x)
                && x != Vector2.zero && a != Vector2.zero && !near.Contains(x) && !near.Contains(a)
            select new[] { Vector2.zero, b, x, a, b }).First();
        generator.Links.Clear();
        // Skip(1) with index i pairs each room with the one before it, so the five entries [0, b,
        // x, a, b] give four links: 0 to b, b to x, x to a, and a to b.
        generator.Links.AddRange(loop.Skip(1).Select((room, i) => System.Tuple.Create(loop[i], room)));
        // With b blocked, a can reach only x and b, so it has no path to the dock.
        Assert.False(generator.IsPathToDock(loop[3], loop[1]));
    }

    [Fact]
    public void ZoneLookupsAndClear()
    {
        MainScript main = Game.Boot(eStartUp.SkipToDesertBoss);
        MapGenerator generator = main.MapGenerator;

        // The tutorial zone reads the jungle's data, the snow zone returns its material swaps, and
        // the jungle returns none.
        Assert.Same(generator.Desert, generator.GetZoneData(eZone.Desert));
        Assert.Same(generator.Jungle, generator.GetZoneData(eZone.Tutorial));
        Assert.Equal("Desert Boss", generator.BossPrefabForZone().name);
        Assert.Same(generator.HardIslandSettings, generator.GetDifficultyModifier(eIslandHardness.Hard));
        Assert.Same(generator.Snow.MaterialSwaps, generator.GetTextureSwapsForZone(eZone.Snow));
        Assert.Empty(generator.GetTextureSwapsForZone(eZone.Jungle));

        // Clear empties the map and the caps and drops the embark cap.
        generator.Clear();
        Assert.Empty(generator.Map);
        Assert.Empty(generator.Caps);
        Assert.Null(generator.EmbarkCap);
    }
}
