using UnityEngine;

/// <summary>
/// Builds an island with MapGenerator, then lands the player at the embark point and gives way to
/// play.
/// </summary>
public class StateGenerate : IState
{
    public enum eGenerateStep
    {
        Waiting,
        Generating,
        FailedToGenerateHex,
        Embark
    }

    private readonly MainScript _main;

    public StateGenerate(MainScript main)
    {
        _main = main;
    }

    public string IdForCompare
    {
        get { return "generate"; }
    }

    public eGenerateStep GenerateStep { get; set; }

    public IslandDescription IslandDef { get; private set; }

    /// <summary>
    /// Starts building the island: from its room list if it has one, else at random.
    /// </summary>
    public void Init(IslandDescription islandDef)
    {
        IslandDef = islandDef;
        GenerateStep = eGenerateStep.Generating;
        _main.GenerationFinished = false;

        MapGenerator generator = _main.MapGenerator;
        eZone zone = _main.JourneyData.Zone;
        generator.StartCoroutine(islandDef.RoomList.Length > 0 ? generator.Generate(this, zone, islandDef) : generator.Generate(this, zone));
    }

    /// <summary>
    /// Rooms for a random island of the chosen hardness.
    /// </summary>
    public int CalcLandAmount()
    {
        DifficultyModifier difficulty = _main.MapGenerator.GetDifficultyModifier(IslandDef.Hardness);
        return Random.Range(difficulty.MinRooms, difficulty.MaxRooms + 1);
    }

    public void Update()
    {
        if (GenerateStep == eGenerateStep.Embark)
        {
            Embark();
        }
    }

    private void Embark()
    {
        _main.States.Pop();

        MapGenerator generator = _main.MapGenerator;
        GameObject dock = generator.EmbarkCap != null ? generator.EmbarkCap.gameObject : generator.Map[generator.EmbarkPoint.LandAxial];
        _main.PlayerObject.transform.position = dock.transform.position;

        _main.GenerationFinished = true;
        _main.Menus.HUD.Opacity = 1f;
        if (_main.DayNightEnabled)
        {
            _main.DayNightUIElement.gameObject.SetActive(true);
            _main.DayNightUIElement.Play();
        }
    }
}
