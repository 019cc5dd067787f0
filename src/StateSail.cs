/// <summary>
/// Sails on: the journey moves to its next island, which is generated.
/// </summary>
public class StateSail : IState
{
    public string IdForCompare
    {
        get { return "sail"; }
    }

    public void Update()
    {
        MainScript main = MainScript.Main;
        main.States.Pop();
        main.Island.Clear();
        main.JourneyData.Position++;

        StateGenerate generate = new StateGenerate(main);
        main.States.Push(generate);
        generate.Init(main.JourneyData.Current);
    }
}
