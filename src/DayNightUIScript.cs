/*
 * Drives a day/night cycle: TimeCycle runs from 0 to 1, carried by a Tween lasting FullDayInMins
 * minutes, and restarts from 0 when the tween finishes. Night is a wedge of width NightWedge
 * centred on 0.5. Each frame the radial Night sprite is filled and rotated to match, and the
 * listener is told when the cycle crosses into or out of the wedge. Play, Pause, Reset, ForceNight
 * and ForceDay replace the tween or the play state that Update reads.
 */
using UnityEngine;

public interface INightDayListener
{
    void OnNightfall();
    void OnDaybreak();
}

public class DayNightUIScript : MonoBehaviour
{
    /// <summary>
    /// Midnight point of the 0–1 cycle that IsNight measures against.
    /// </summary>
    private const float IndicatorPos = 0.5f;
    public dfRadialSprite Night;
    public dfLabel DebugLabel;

    [Range(0f, 1f)]
    public float TimeCycle;

    /// <summary>
    /// TimeCycle from the previous playing frame, used to detect the frame when the cycle crosses a
    /// night edge.
    /// </summary>
    internal float _prevTimeCycleValue;

    public PlayControls PlayState = PlayControls.Paused;
    public DayStart Start;
    public bool NextNightIsSlowNight;

    [Range(0f, 0.5f)]
    public float NightWedge = 0.25f;
    public float FullDayInMins = 30f;
    public float TransitionInSeconds = 5f;

    /// <summary>
    /// A zero-length tween from 0 to 0 marks a fresh cycle, which Play checks before applying a
    /// Dawn start.
    /// </summary>
    private Tween _dayTween = new Tween(0f, 0f, 0f);

    public Color DayAmbient = new Color(251 / 255f, 1, 1);
    public Color NightAmbient = new Color(129 / 255f, 91 / 255f, 169 / 255f);
    public bool IsDay { get { return !IsNight(TimeCycle); } }

    public INightDayListener Listener { get; set; }

    /// <summary>
    /// The wedge is redrawn before the pause and enabled checks, so it still follows inspector
    /// edits while paused; only the tutorial flag stops it.
    /// </summary>
    private void Update()
    {
        if (MainScript.Main.JourneyData.IsTutorial && MainScript.Main.TutorialIsland.DayNightIsTurnoffBecauseTutorial) { return; }     

        // Clamps to zero or more so the tween duration that Play builds is never negative.
        FullDayInMins = Mathf.Max(0f, FullDayInMins);
        UpdateWedge();

        if (PlayState == PlayControls.Paused) { return; }

        if (MainScript.Main.DayNightEnabled == false) { return; }

        _dayTween.Update(Time.deltaTime);
        // At the end of a cycle the tween restarts from 0 to 1, and TimeCycle then takes that new
        // tween's value.
        if (_dayTween.IsFinished())
        {
            TimeCycle = 0;
            Play();
        }

        TimeCycle = _dayTween.Value;

        if (DebugLabel != null)
        {
            DebugLabel.Text = string.Format("{0:00}secs", _dayTween.RemainingTime);
        }       

        // isDay is true on the frame the cycle enters the wedge, and that fires OnNightfall;
        // isNight is true on leaving it and fires OnDaybreak.
        bool isNight = IsNight(_prevTimeCycleValue) && !IsNight(TimeCycle);
        bool isDay = !IsNight(_prevTimeCycleValue) && IsNight(TimeCycle);

        if(Listener != null && isDay) { Listener.OnNightfall(); }
        if (Listener != null && isNight) { Listener.OnDaybreak(); }

        _prevTimeCycleValue = TimeCycle;
    }

    /// <summary>
    /// Night means the wedge's bounds straddle 0.5. With NightWedge 0.25, the value 0.4 gives end
    /// 0.525 and start 0.275, so it is night; night covers (0.375, 0.625), and both edges count as
    /// day because the comparisons are strict.
    /// </summary>
    private bool IsNight(float wedge01)
    {
        // Divide the "night" equally either side of Mid Night
        float nightWedgeHalf = NightWedge / 2f;
        float end   = wedge01 + nightWedgeHalf;
        float start = wedge01 - nightWedgeHalf;

        // Being very careful about boundaries.
        return (end > IndicatorPos && start < IndicatorPos);
    }

    /// <summary>
    /// The fill equals the wedge width, and the rotation is 180 − TimeCycle·360 + NightWedge·180,
    /// so the wedge turns as the cycle advances; TimeCycle 0 with a wedge of 0.25 gives 225°.
    /// </summary>
    public void UpdateWedge()
    {
        // Flip amount
        Night.FillAmount = NightWedge;

        // Start rotation at zero + half the night width
        float dayTimeRot = this.TimeCycle * 360;

        float actualRot = NightWedge * 360;
        Night.transform.eulerAngles = new Vector3(0f, 0f, 180f - dayTimeRot + actualRot * 0.5f);
    }

    /// <summary>
    /// The tween always lasts a full day, whatever TimeCycle it starts from, so a start mid-cycle
    /// moves more slowly to 1.
    /// </summary>
    public void Play()
    {

        // A Dawn start applies only to a fresh tween, as after construction or Reset, and places
        // the cycle at the wedge's trailing edge.
        if(Start == DayStart.Dawn && _dayTween.Destination == 0 && _dayTween.TotalDuration == 0f)
        {
            TimeCycle = 0.5f + NightWedge / 2f;
        }

        PlayState = PlayControls.Playing;

        float fullDaySecs = FullDayInMins * 60f;

        

        _dayTween = new Tween(TimeCycle, 1f, fullDaySecs);
    }
    
    public void Pause()
    {
        PlayState = PlayControls.Paused;
    }
    
    public void Reset()
    {
        PlayState = PlayControls.Paused;
        _prevTimeCycleValue = 0;
        TimeCycle = 0f;
        // Restores the fresh-tween state that Play's Dawn check looks for.
        _dayTween = new Tween(0f, 0f, 0f);
    }

    /// <summary>
    /// Moves to the wedge's leading edge (0.375 with a 0.25 wedge) and reaches 1 over half a day's
    /// seconds.
    /// </summary>
    public void ForceNight()
    {
        TimeCycle = 0.5f - (NightWedge / 2f);

        float fullDaySecs = FullDayInMins * 60f / 2f;
        _dayTween = new Tween(TimeCycle, 1f, fullDaySecs);
    }

    /// <summary>
    /// Moves to the wedge's trailing edge and runs a full day's seconds to 1.
    /// </summary>
    public void ForceDay()
    {
        TimeCycle = 0.5f + (NightWedge / 2f);

        float fullDaySecs = FullDayInMins * 60f;
        _dayTween = new Tween(TimeCycle, 1f, fullDaySecs);
    }
}
