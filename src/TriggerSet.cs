using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The triggers the player stands in. The chosen one (with priority, else the nearest) is offered
/// on the navbar and used by Accept.
/// </summary>
public class TriggerSet
{
    private readonly UINavbar _navbar;
    private readonly List<IPlayerTrigger> _triggers = new List<IPlayerTrigger>();

    public TriggerSet(UINavbar navbar)
    {
        _navbar = navbar;
    }

    public IPlayerTrigger Chosen { get; private set; }

    public void Add(IPlayerTrigger trigger)
    {
        if (!_triggers.Contains(trigger))
        {
            _triggers.Add(trigger);
        }
        Refresh();
    }

    public void Remove(UnityEngine.GameObject gameObject)
    {
        _triggers.RemoveAll(t => t.GameObject == gameObject);
        Refresh();
    }

    public void Use()
    {
        if (Chosen != null)
        {
            Chosen.OnUse();
        }
    }

    private void Refresh()
    {
        UnityEngine.Vector3 player = MainScript.Main.PlayerObject.transform.position;
        Chosen = _triggers.OrderByDescending(t => t.HasPriority)
            .ThenBy(t => UnityEngine.Vector3.Distance(t.TriggerPosition, player)).FirstOrDefault();
        _navbar.SetAccept(Chosen == null ? null : Localisation.Get(Chosen.AcceptKey));
    }
}
