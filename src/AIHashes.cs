/*
 * Turns AI blackboard key strings into Animator.StringToHash integers, so trackers can key their
 * dictionaries by int, and keeps a reverse table from those hashes to readable labels. The static
 * constructor fills HashToName the first time the class is touched. The Id properties read 0 until
 * Init runs, and AITracker.Awake calls Init before building its dictionaries. A flag makes later
 * Init calls return at once.
 */
using UnityEngine;
using System.Collections.Generic;

public static class AIHashes
{
	public static int HitTimeStampId { get; private set; }
	public static int StunId { get; private set; }
	public static int HitterId { get; private set; }
	public static int PreyTimeStampId { get; private set; }
	public static int AttackRangeId { get; private set; }
	public static int HomeId { get; private set; }
	public static int CharmedId { get; private set; }
	public static int CanSeePlayerId { get; private set; }
	public static int MineId { get; private set; }
	
	public const string HitTimeStampStr = "hit_time_stamp";
	public const string PreyTimeStampStr = "prey_time_stamp";
	public const string HiredStr = "hired";
	public const string CanSeePlayerStr = "can_see_player";
	public const string MineStr = "mine";

	/// <summary>
	/// Reverse lookup from a hash to a label. StringToHash always gives the same int for the same
	/// string, so the entry built from HitTimeStampStr has the same key as HitTimeStampId after
	/// Init.
	/// </summary>
	public static Dictionary<int, string> HashToName;
	
	static AIHashes()
	{
		HashToName = new Dictionary<int, string>()
		{
			{ Animator.StringToHash( HitTimeStampStr ), "Hit Time Stamp" },
			{ Animator.StringToHash("stunned"), "Stunned" },
			{ Animator.StringToHash("status"), "Status" },
			{ Animator.StringToHash("hitter"), "Hitter" },
			{ Animator.StringToHash("prey_last_seen"), "Prey_Last_Seen" },
			{ Animator.StringToHash("can_see_prey"), "Can_See_Prey" },
			{ Animator.StringToHash(PreyTimeStampStr), "Prey_Time_Stamp" },
			{ Animator.StringToHash("attack_range"), "Attack_Range" },
			{ Animator.StringToHash("carrying"), "Carrying" },
			{ Animator.StringToHash(CanSeePlayerStr), "Can See Player" },
		};
	}

	private static bool _inited = false;
	public static void Init()
	{
		// Once the Ids are set, repeated calls from each tracker's Awake skip the hashing.
		if (_inited)
		{
			return;
		}

		HitTimeStampId = Animator.StringToHash(HitTimeStampStr);
		HitterId = Animator.StringToHash("hitter");
		PreyTimeStampId = Animator.StringToHash(PreyTimeStampStr);
		AttackRangeId = Animator.StringToHash("attack_range");
		HomeId = Animator.StringToHash("home");

		StunId 				= Animator.StringToHash("stunned");
		CanSeePlayerId 		= Animator.StringToHash( CanSeePlayerStr );
		MineId				= Animator.StringToHash( MineStr );

		_inited = true;
	}
}
