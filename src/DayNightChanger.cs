/// <summary>
/// Switches the moon on and the sun off at nightfall, and back at daybreak.
/// </summary>
public class DayNightChanger : INightDayListener
{
    public void OnNightfall()
    {
        MainScript.Main.Sun.enabled = false;
        MainScript.Main.Moon.enabled = true;
    }

    public void OnDaybreak()
    {
        MainScript.Main.Sun.enabled = true;
        MainScript.Main.Moon.enabled = false;
    }
}
