using System;

/// <summary>
/// One room of a described island: the pool room of that name, at its axial position, turned
/// Rotation sixths of a turn.
/// </summary>
[Serializable]
public class RoomDescription
{
    public string Name;
    public int AxialX;
    public int AxialY;
    public int Rotation;

    public override string ToString()
    {
        return string.Format("{0} ({1},{2})", Name, AxialX, AxialY);
    }
}
