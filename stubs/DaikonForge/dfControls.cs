// Stand-in for the Daikon Forge GUI library: the controls hold what the game sets on them (text,
// colour, opacity, visibility, position, size); nothing is drawn, but a label's new text is
// written to the log.
using UnityEngine;

public class dfControl : MonoBehaviour
{
    public bool IsVisible = true;
    public float Opacity = 1f;
    public float Width;
    public Color Color = Color.white;

    /// <summary>
    /// Position relative to the parent control.
    /// </summary>
    public Vector3 RelativePosition
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    public Vector3 Position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }
}

public class dfPanel : dfControl
{
}

public class dfLabel : dfControl
{
    private string _text = "";

    public string Text
    {
        get { return _text; }
        set
        {
            if (value != _text) { Debug.Log("[ui] " + name + ": " + value); }
            _text = value;
        }
    }
}

public class dfSprite : dfControl
{
    public string SpriteName;
    public float FillAmount = 1f;
}

public class dfRadialSprite : dfSprite
{
}

public class dfAtlas : MonoBehaviour
{
}

public class dfFontBase : MonoBehaviour
{
}

public class dfFollowObject : MonoBehaviour
{
}
