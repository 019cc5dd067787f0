/*
 * Drives one crew member each frame. Awake builds an AI state machine holding one break_crew_lock
 * state and sets up the life system. Update runs that machine unless the member has been off
 * screen long enough to sleep. While he is not hired, the trigger callbacks add him to
 * MainScript's TriggerSet, and using him there pushes the hire screen.
 */
using UnityEngine;

/// <summary>
/// A crew member's mind: runs its behaviours, sleeps while long off screen, keeps the revive halo,
/// and offers him for hire while he is not hired.
/// </summary>
[RequireComponent(typeof(AITracker))]
public class Brain : MonoBehaviour, IPlayerTrigger
{
    public Animator Animator;
    public GameObject Sight;
    public ActorController ActorController;
    public Behaviour TouchController;
    public Transform HeadBone;
    public CrewLifeSystem LifeSystem = new CrewLifeSystem();

    public NavManager NavManager { get; set; }
    public AITracker Tracker { get; private set; }
    public BreakCrewLock BreakCrewLock { get; private set; }
    public BrainOptimise Optimise { get; private set; }

    public void Awake()
    {
        Tracker = GetComponent<AITracker>();
        Tracker.Brain = this;
        BreakCrewLock = new BreakCrewLock(this);
        Tracker.AIStates = new StateMachine();
        Tracker.AIStates.AddState("break_crew_lock", BreakCrewLock);
        LifeSystem.Init(this, GetComponent<CrewStats>());
        Optimise = new BrainOptimise(this);
    }

    public void Update()
    {
        // A crew member sent to a lock stays awake until he has opened it.
        Vector3 view = Camera.main.WorldToViewportPoint(transform.position);
        // The viewport point lies within 0 to 1 on both axes only while he is on camera; opening a
        // lock also counts as awake, so he keeps walking there unseen.
        if (Tracker.Status == eActorStatus.OpeningCrewLock || (view.x >= 0f && view.x <= 1f && view.y >= 0f && view.y <= 1f))
        {
            Optimise.TimeSpentOffScreen = 0f;
            Optimise.InSleepMode = false;
        }
        else
        {
            Optimise.TimeSpentOffScreen += Time.deltaTime;
            // Off-screen time adds up frame by frame, and once it reaches
            // CritterOffscreenShutdownTime he sleeps; returning on screen resets both the time and
            // the sleep flag.
            if (Optimise.TimeSpentOffScreen >= MainScript.Main.CritterOffscreenShutdownTime)
            {
                Optimise.InSleepMode = true;
            }
        }

        if (!Optimise.InSleepMode)
        {
            Tracker.AIStates.Execute(Tracker);
        }
        // The life system keeps updating even while he is asleep.
        LifeSystem.ManualUpdate();
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == MainScript.Main.PlayerObject && !Tracker.Hired)
        {
            MainScript.Main.TriggerSet.Add(this);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == MainScript.Main.PlayerObject)
        {
            MainScript.Main.TriggerSet.Remove(gameObject);
        }
    }

    string IPlayerTrigger.AcceptKey
    {
        get { return "TIP_HIRE"; }
    }

    string IPlayerTrigger.TriangleKey
    {
        get { return string.Empty; }
    }

    bool IPlayerTrigger.IsTriangleUsed
    {
        get { return false; }
    }

    GameObject IPlayerTrigger.GameObject
    {
        get { return gameObject; }
    }

    Vector3 IPlayerTrigger.TriggerPosition
    {
        get { return transform.position; }
    }

    bool IPlayerTrigger.HasPriority
    {
        get { return false; }
    }

    void IPlayerTrigger.OnUse()
    {
        MainScript.Main.TriggerSet.Remove(gameObject);
        // He is removed from the trigger set before the hire state is pushed.
        MainScript.Main.States.Push(new StateHireCrew(MainScript.Main.Menus.ScreenCrewHire, GetComponent<CrewStats>()));
    }
}
