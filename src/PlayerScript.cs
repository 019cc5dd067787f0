/*
 * Holds the player's crew and upgrades, runs a jump by hand each frame, and tracks the balance
 * trigger he stands on. Jump records the ground height and sets the starting speed. Update then
 * applies gravity until he falls back to that height, and then shakes the screen. Save copies the
 * position, the crew archetypes and the upgrades into save data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player: crew, upgrades, jumping and balancing, and the room he stands in.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public float JumpSpeed = 6f;
    public int BaseCrewSlots = 1;

    /// <summary>
    /// A set, so enabling the same upgrade twice adds only one slot in CrewSlots.
    /// </summary>
    private readonly HashSet<eUpgrade> _upgrades = new HashSet<eUpgrade>();
    private float _jumpVelocity;
    private float _groundY;

    public Huddle Huddler { get; set; }
    public bool InHuddle { get; set; }
    public HexMetadata CurrentHex { get; set; }
    public List<CrewStats> Crew { get; private set; }
    public BuffController BuffController { get; private set; }
    public bool IsJumping { get; private set; }
    public TriggerBalance Balancing { get; private set; }

    public void Awake()
    {
        Crew = new List<CrewStats>();
        // Must come after Crew is built, since the controller is handed that list.
        BuffController = new BuffController(Crew);
    }

    /// <summary>
    /// One slot, and one more for each leadership upgrade.
    /// </summary>
    public int CrewSlots
    {
        // Counts every enabled upgrade except the machete. With the base of 1, the machete and two
        // other upgrades, this gives 3 slots.
        get { return BaseCrewSlots + _upgrades.Count(u => u != eUpgrade.Player_Machete); }
    }

    public void EnableUpgrade(eUpgrade upgrade)
    {
        _upgrades.Add(upgrade);
    }

    public void AddCrew(CrewStats crew)
    {
        Crew.Add(crew);
    }

    /// <summary>
    /// Within a room's reach of the player.
    /// </summary>
    public bool ShouldRevealOnMap(Vector3 position)
    {
        return Vector3.Distance(position, transform.position) <= MainScript.Main.MapGenerator.HexSize;
    }

    public void Jump()
    {
        // Ignored while airborne, so there is no double jump and the stored ground height is not
        // overwritten mid-air.
        if (!IsJumping)
        {
            IsJumping = true;
            _groundY = transform.position.y;
            _jumpVelocity = JumpSpeed;
        }
    }

    /// <summary>
    /// Balances along the trigger until he leaves it.
    /// </summary>
    public void Balance(TriggerBalance trigger)
    {
        Balancing = trigger;
    }

    public void EndOfGameHidePlayer()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Gathers the hired crew at the player, ready to board.
    /// </summary>
    public void GetCrewReadyToMoveIsland()
    {
        foreach (CrewStats crew in Crew)
        {
            crew.transform.position = transform.position;
        }
    }

    public PlayerSaveData Save()
    {
        PlayerSaveData data = new PlayerSaveData();
        data.Position = transform.position;
        // Only each crew member's archetype is saved, not the member's other stats.
        data.Crew.AddRange(Crew.Select(c => c.Archetype));
        data.Upgrades.AddRange(_upgrades);
        return data;
    }

    public void Update()
    {
        if (IsJumping)
        {
            // Speed falls by gravity per second. If ActorGravity were 20 and JumpSpeed 6, the jump
            // would peak after 0.3 s.
            _jumpVelocity -= MainScript.Main.ActorGravity * Time.deltaTime;
            Vector3 pos = transform.position;
            pos.y += _jumpVelocity * Time.deltaTime;
            // Snaps to the recorded ground height, so a large frame step cannot leave him below
            // where he started.
            if (pos.y <= _groundY)
            {
                pos.y = _groundY;
                IsJumping = false;
                MainScript.Main.PlayerJumpLandShake();
            }
            transform.position = pos;
        }

        // Balancing clears by itself once his position leaves the trigger's area.
        if (Balancing != null && !Balancing.Contains(transform.position))
        {
            Balancing = null;
        }
    }
}
