/*
 * Tests drive the game through the Game helpers, booting into a chosen startup mode, pressing keys
 * and running frames until a named state is on top. They then check MainScript's menus, journey
 * data and generated map. The first test walks from the start menu through island choice into
 * play. The others check menu option visuals or skip straight to a zone or boss island. The last
 * test starts through Program.Start instead of Game.Boot, so that a crew member can be created
 * before generation finishes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NewGameTests
{
    [Fact]
    public void StartMenuLeadsToAHardIslandAndPlay()
    {
        MainScript main = Game.Boot(eStartUp.Full);
        Assert.True(main.Menus.StartMenu.Control.IsVisible);

        // Return leaves the start menu for island choice, hiding the start menu's backing, and the
        // journey begins in the Jungle zone.
        Game.Press("Return");
        Assert.Equal("choose_island", Game.Top);
        Assert.False(main.Menus.StartMenu.Backing.activeSelf);
        Assert.Equal(eZone.Jungle, main.JourneyData.Zone);

        // Focus begins on the middle hardness option (see the next test), so one step right lands
        // on Hard.
        Game.Press("RightArrow");
        Assert.Equal(eIslandHardness.Hard, main.Menus.ScreenChooseIsland.HardnessPanel.Hardness);
        Game.Press("Return");
        Game.RunUntil("play");

        Assert.True(main.GenerationFinished);
        // A Hard jungle island is expected to hold between 10 and 14 rooms inclusive, every one
        // named after the zone.
        Assert.InRange(main.MapGenerator.Map.Count, 10, 14);
        Assert.All(main.MapGenerator.Map.Values, r => Assert.StartsWith("Jungle Room", r.name));
        // The player must start exactly at the embark cap, with the HUD fully opaque once play
        // begins.
        Assert.Equal(main.MapGenerator.EmbarkCap.transform.position, main.PlayerObject.transform.position);
        Assert.Equal(1f, main.Menus.HUD.Opacity);
    }

    [Fact]
    public void OptionsFollowMenuUpAndDown()
    {
        MainScript main = Game.Boot(eStartUp.IslandChoose);
        // Options run left to right, and index 1 holds focus when island choice opens.
        MenuOptionScript[] options = main.Menus.ScreenChooseIsland.HardnessPanel.Options;
        Assert.True(options[1].FocusSprite.IsVisible);

        Game.Press("LeftArrow");
        Assert.True(options[0].FocusSprite.IsVisible);
        Assert.False(options[1].FocusSprite.IsVisible);
        Assert.Equal(main.ButtonLabelFocus, options[0].Label.Color);
        Assert.Equal(main.ButtonLabelDefault, options[1].Label.Color);
        // A second LeftArrow at the leftmost option still leaves Easy selected.
        Game.Press("LeftArrow");
        Assert.Equal(eIslandHardness.Easy, main.Menus.ScreenChooseIsland.HardnessPanel.Hardness);

        // The first argument false swaps in the disabled sprite and the disabled label colour.
        // Passing true as the second argument then shows the focus colour even though the first is
        // still false.
        options[2].SetState(false, false);
        Assert.True(options[2].ButtonDisabledSprite.IsVisible && !options[2].ButtonSprite.IsVisible);
        Assert.Equal(main.ButtonLabelDisabled, options[2].Label.Color);
        options[2].SetState(false, true);
        Assert.Equal(main.ButtonLabelFocus, options[2].Label.Color);
    }

    [Fact]
    public void SkipToFirstIslandGeneratesThatZone()
    {
        MainScript main = Game.Boot(eStartUp.SkipToFirstIslandDesert);
        Assert.True(main.MapGenerator.Map.Count > 1);
        Assert.All(main.MapGenerator.Map.Values, r => Assert.StartsWith("Desert Room", r.name));
        // Skipping to the first island puts the journey at position 1.
        Assert.Equal(1, main.JourneyData.Position);
    }

    [Fact]
    public void SkipToBossGivesOneRoomAtTheOrigin()
    {
        MainScript main = Game.Boot(eStartUp.SkipToSnowBoss);
        // The boss skip sets the journey to position 14 and generates a single room, keyed at
        // Vector2.zero.
        Assert.Equal(14, main.JourneyData.Position);
        Assert.True(main.MapGenerator.StateGenerate.IslandDef.Boss);
        Assert.Equal(new[] { Vector2.zero }, main.MapGenerator.Map.Keys.ToArray());
        Assert.StartsWith("Snow Room", main.MapGenerator.Map[Vector2.zero].name);
    }

    [Fact]
    public void CombatTestDestroysEveryBrainThenGenerates()
    {
        // Assert.False(crew) relies on Unity's destroyed objects comparing as false, so the goon
        // created before play must have been destroyed.
        Game.NewDataFolder();
        Program.Start(eStartUp.CombatTest);
        GameObject crew = MainScript.Main.CreateCrew(eCrewType.Goon_v1, null, "goon", Vector3.zero);
        Game.RunUntil("play");

        MainScript main = MainScript.Main;
        Assert.False(crew);
        Assert.True(main.MapGenerator.Map.Count > 1);
    }
}
