/*
 * A behaviour node run by Brain's state machine. Each call marks the lock as being opened and
 * steers the actor toward ApproachTarget, and once he stands there it opens the lock.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// While the actor's status is OpeningCrewLock: walks to ApproachTarget, then opens the lock.
/// </summary>
public class BreakCrewLock : BehaviourNode
{
    private readonly Brain _brain;

    public BreakCrewLock(Brain brain)
    {
        _brain = brain;
    }

    public Vector3 ApproachTarget { get; set; }

    public CrewLock CrewLock { get; set; }

    public override eNodeResult Execute(AITracker tracker, StringBuilder trace = null)
    {
        if (tracker.Status != eActorStatus.OpeningCrewLock)
        {
            return eNodeResult.Fail;
        }

        CrewLock.BeingOpened = true;

        // Exact equality is reached because ActorController's MoveTowards lands exactly on the
        // destination.
        if (_brain.transform.position != ApproachTarget)
        {
            _brain.ActorController.Destination = ApproachTarget;
            return eNodeResult.Success;
        }

        // With the status back to Awake, later calls fail and Brain may put him to sleep again.
        tracker.Status = eActorStatus.Awake;
        CrewLock.OpenLock();
        return eNodeResult.Success;
    }

    public override void ToString(StringBuilder sb, int indent)
    {
        sb.Append(' ', indent).AppendLine("BreakCrewLock");
    }
}
