using System.Collections.Generic;

/// <summary>
/// What the island's map needs to know of: its crew locks.
/// </summary>
public class MapCache
{
    public MapCache()
    {
        Locks = new List<CrewLock>();
    }

    public List<CrewLock> Locks { get; private set; }

    public void AddLock(CrewLock crewLock)
    {
        Locks.Add(crewLock);
    }

    public void Clear()
    {
        Locks.Clear();
    }
}
