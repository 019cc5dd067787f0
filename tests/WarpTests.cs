/*
 * Tests open the warp screen with a shoulder-button chord and warp to the tutorial, whose three
 * named rooms are checked in both the map and the island's axial lookup. WarpNext is checked both
 * while playing, where it sails to the next island, and during island choice, where nothing
 * changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WarpTests
{
    [Fact]
    public void HoldingR1AndOptionsOpensWarpAndTutorialIsBuiltFromItsRoomList()
    {
        MainScript main = Game.Boot();
        // Both buttons are named in one comma-separated press, so they are held together.
        Game.Press("button:R1, button:R2");
        Assert.Equal("warp", Game.Top);
        Assert.True(main.Menus.ScreenWarp.Control.IsVisible);

        // Held down, over the pause's stopped time: a move, then one each 0.3 s, to the sixth zone.
        Game.Run("DownArrow", 80);
        Game.Run("");
        // Warp options are indexed by eZone value, so the tutorial option sits at the index of
        // eZone.Tutorial.
        Assert.True(main.Menus.ScreenWarp.Options[(int)eZone.Tutorial].FocusSprite.IsVisible);
        Game.Press("Return");
        Game.RunUntil("play");

        Assert.False(main.Menus.ScreenWarp.Control.IsVisible);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(main.JourneyData.IsTutorial);
        // Room names are sorted before comparing because the map's order is not fixed. The
        // island's lookup must hold exactly these three rooms, with the camp at axial (1, 0).
        Assert.Equal(new[] { "Tutorial Beach", "Tutorial Camp", "Tutorial Workbench" }, main.MapGenerator.Map.Values.Select(r => r.name).OrderBy(n => n));
        Assert.Equal("Tutorial Camp", main.Island.AxialToRoom[new Vector2(1, 0)].name);
        Assert.Equal(3, main.Island.AxialToRoom.Count);
    }

    [Fact]
    public void WarpNextSailsToTheNextIsland()
    {
        MainScript main = Game.Boot();
        GameObject firstRoom = main.MapGenerator.Map[Vector2.zero];
        // Warping on from the first island moves the journey to position 2 and destroys the old
        // rooms, so firstRoom compares false.
        main.WarpNext();
        Game.RunUntil("play");

        Assert.Equal(2, main.JourneyData.Position);
        Assert.False(firstRoom);
        Assert.True(main.MapGenerator.Map.Count > 1);
    }

    [Fact]
    public void WarpNextIsRefusedWhileChoosingAnIsland()
    {
        MainScript main = Game.Boot(eStartUp.IslandChoose);
        // During island choice WarpNext leaves both the state and journey position 1 unchanged.
        main.WarpNext();
        Game.Run("");
        Assert.Equal("choose_island", Game.Top);
        Assert.Equal(1, main.JourneyData.Position);
    }
}
