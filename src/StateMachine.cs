/*
 * A behaviour node holding named child behaviours. Running it runs its children through the base
 * class. Printing it lists each name with its behaviour indented two spaces beneath.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// An actor's behaviours by name; each run tries them in order until one succeeds.
/// </summary>
public class StateMachine : BehaviourNode
{
    private readonly Dictionary<string, BehaviourNode> _states = new Dictionary<string, BehaviourNode>();

    public void AddState(string name, BehaviourNode node)
    {
        // Re-adding a name replaces its lookup entry but still appends the node to Children.
        _states[name] = node;
        Children.Add(node);
    }

    public bool HasState(string name)
    {
        return _states.ContainsKey(name);
    }

    public override eNodeResult Execute(AITracker tracker, StringBuilder trace = null)
    {
        return ExecuteChildren(tracker, trace);
    }

    public override void ToString(StringBuilder sb, int indent)
    {
        foreach (KeyValuePair<string, BehaviourNode> state in _states)
        {
            sb.Append(' ', indent).AppendLine(state.Key);
            state.Value.ToString(sb, indent + 2);
        }
    }
}
