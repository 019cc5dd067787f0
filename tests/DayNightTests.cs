/*
 * Runs the day-night cycle frame by frame with its listener wrapped in a counter, to check that
 * each transition is reported once and that the sun and moon lights switch with it. It then covers
 * the force, pause, reset and play controls, and checks that the tutorial holds time still.
 */
using UnityEngine;
using Xunit;

public class DayNightTests
{
    /// <summary>
    /// Counts each call and then forwards it to the wrapped listener, so the game still reacts to
    /// the transitions.
    /// </summary>
    private class Counter : INightDayListener
    {
        public int Nightfalls;
        public int Daybreaks;
        public INightDayListener Inner;

        public void OnNightfall() { Nightfalls++; Inner.OnNightfall(); }
        public void OnDaybreak() { Daybreaks++; Inner.OnDaybreak(); }
    }

    [Fact]
    public void TheCycleReachesTheListenerOnceEachAndSwitchesTheLights()
    {
        MainScript main = Game.Boot();
        DayNightUIScript cycle = main.DayNightUIElement;
        Assert.True(cycle.gameObject.activeInHierarchy);
        Assert.Equal(PlayControls.Playing, cycle.PlayState);
        Counter counter = new Counter { Inner = cycle.Listener };
        cycle.Listener = counter;
        Assert.True(main.Sun.enabled && !main.Moon.enabled);

        // Dawn start: 0.625 to 1 over a day (360 frames), then 0 to 1.
        Game.Run("", 361);
        // After 361 frames TimeCycle has wrapped past 1 to below 0.1, with no nightfall yet.
        Assert.Equal(0, counter.Nightfalls);
        Assert.True(cycle.TimeCycle < 0.1f);
        // Nightfall comes within the next 150 frames and daybreak within the 150 after that; 120
        // further frames bring no second nightfall.
        Game.Run("", 150);
        Assert.Equal(1, counter.Nightfalls);
        Assert.True(main.Moon.enabled && !main.Sun.enabled);
        Game.Run("", 150);
        Assert.Equal(1, counter.Daybreaks);
        Assert.True(main.Sun.enabled && !main.Moon.enabled);
        Game.Run("", 120);
        Assert.Equal(1, counter.Nightfalls);
    }

    [Fact]
    public void ForceNightForceDayPauseAndReset()
    {
        MainScript main = Game.Boot();
        DayNightUIScript cycle = main.DayNightUIElement;
        cycle.ForceNight();
        Game.Run("");
        Assert.False(cycle.IsDay);
        Assert.True(main.Moon.enabled);

        cycle.ForceDay();
        Game.Run("", 2);
        Assert.True(cycle.IsDay);
        Assert.True(main.Sun.enabled);

        cycle.Pause();
        float t = cycle.TimeCycle;
        Game.Run("", 30);
        Assert.Equal(t, cycle.TimeCycle);

        // Reset sets TimeCycle to 0 and pauses the cycle; Play then moves it to the 0.625 starting
        // value.
        cycle.Reset();
        Assert.Equal(0f, cycle.TimeCycle);
        Assert.Equal(PlayControls.Paused, cycle.PlayState);
        cycle.Play();
        Assert.Equal(0.625f, cycle.TimeCycle);
    }

    [Fact]
    public void TheTutorialKeepsTheCycleStill()
    {
        MainScript main = Game.Boot();
        // After the tutorial warp reaches play, 60 frames leave TimeCycle unchanged.
        main.Warp(eZone.Tutorial);
        Game.RunUntil("play");
        float t = main.DayNightUIElement.TimeCycle;
        Game.Run("", 60);
        Assert.Equal(t, main.DayNightUIElement.TimeCycle);
    }
}
