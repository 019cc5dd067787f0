using UnityEngine;

/// <summary>
/// Runs a cutscene as a state, in place of play, until it ends.
/// </summary>
public class StateRunCutscene : IState
{
    private readonly MainScript _main;

    public StateRunCutscene(MainScript main)
    {
        _main = main;
    }

    public string IdForCompare
    {
        get { return "cutscene"; }
    }

    public CutSceneOps.CutScene Cutscene { get; set; }

    public void Update()
    {
        _main.Controller.Update();
        if (Cutscene.Update(Time.deltaTime))
        {
            _main.States.Pop();
        }
    }
}
