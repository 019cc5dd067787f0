using UnityEngine;

public class ESResolution
{
    public ESResolution(Resolution resolution)
    {
        Width = resolution.width;
        Height = resolution.height;
    }

    public int Width { get; private set; }
    public int Height { get; private set; }
}
