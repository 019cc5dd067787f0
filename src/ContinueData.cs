using System.IO;
using UnityEngine;
using YamlDotNet.Serialization;

/// <summary>
/// Where a journey left off, read from continue.sav (YAML: Zone, Position).
/// </summary>
public class ContinueData
{
    public eZone Zone { get; set; }
    public int Position { get; set; }

    public void Load(string path)
    {
        ContinueData data = new Deserializer().Deserialize<ContinueData>(File.ReadAllText(path));
        Zone = data.Zone;
        Position = data.Position;
        Debug.LogFormat("Continue from {0} island {1}", Zone, Position);
    }
}
