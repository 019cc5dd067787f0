/*
 * Tests open the pause screen with P, which stops time and sets IsPaused, and move through its
 * menu to resume or quit. Quitting returns to the start state under a new MainScript with time
 * running again. P is ignored on the start menu and during generation, and pausing over the map
 * closes the map first.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void PauseResumeAndQuit()
    {
        MainScript main = Game.Boot(eStartUp.SkipToFirstIsland);
        Game.Press("P");
        Assert.Equal("pause", Game.Top);
        Assert.Equal("Pause", main.Menus.ScreenPause.PauseTitle.Text);
        Assert.True(main.Menus.ScreenPause.MenuPanel.enabled);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(main.IsPaused);

        // Held down for a third of a second: onto Quit, then repeated back onto Resume.
        Game.Run("DownArrow", 20);
        // Once the key repeat has moved focus back onto Resume, Return goes to play, restores a
        // time scale of 1 and disables the menu panel.
        Game.Press("Return");
        Assert.Equal("play", Game.Top);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(main.Menus.ScreenPause.MenuPanel.enabled);

        // A single DownArrow rests on Quit, so Return replaces MainScript.Main and goes back to
        // the start state.
        Game.Press("P");
        Game.Press("DownArrow");
        Game.Press("Return");
        Assert.Equal("start", Game.Top);
        Assert.NotSame(main, MainScript.Main);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseIsIgnoredOnTheStartMenuAndWhileGenerating()
    {
        Game.Boot(eStartUp.Full);
        Game.Press("P");
        Assert.Equal("start", Game.Top);

        Game.NewDataFolder();
        Program.Start(eStartUp.SkipToFirstIsland);
        // One frame with no input moves the state to generate before P is tried.
        Game.Run("");
        Assert.Equal("generate", Game.Top);
        Game.Press("P");
        Assert.Equal("generate", Game.Top);
        Assert.False(MainScript.Main.IsPaused);
    }

    [Fact]
    public void PausingOverTheMapClosesItFirst()
    {
        MainScript main = Game.Boot();
        Game.Press("Tab");
        Assert.Equal("map", Game.Top);

        // After P the map is no longer visible, and Return resumes straight into play rather than
        // back onto the map.
        Game.Press("P");
        Assert.Equal("pause", Game.Top);
        Assert.False(main.Menus.ScreenMap.Control.IsVisible);
        Game.Press("Return");
        Assert.Equal("play", Game.Top);
    }
}
