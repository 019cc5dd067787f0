using UnityEngine;

public class ESResolution
{
    public ESResolution(Resolution resolution)
    {
        Height = resolution.height;
    }

    public int Height { get; private set; }
}
