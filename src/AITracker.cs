/*
 * Holds one actor's AI state: a status, a few flags, the Brain and StateMachine it runs, and
 * int-keyed dictionaries that act as a blackboard keyed by AIHashes ids. Awake creates the
 * dictionaries with default entries and adds extra keys for objects tagged "crew".
 */
using UnityEngine;
using System.Collections.Generic;

public class AITracker : MonoBehaviour
{
	/// <summary>
	/// Far-off point for parking objects out of view; CrewLock moves a solved chest here before
	/// destroying it.
	/// </summary>
	public static readonly Vector3 ResetPosition = new Vector3( 5000.0f, 5000.0f, 5000.0f );

	public Brain Brain { get; set; }
	public StateMachine AIStates { get; set; }
	internal bool HasState( string name)
	{
		return AIStates.HasState( name );
	}

	public eActorStatus Status = eActorStatus.Awake;
	public Dictionary<int, bool> Booleans;
	public Dictionary<int, GameObject> GameObjects;
	public Dictionary<int, Vector3> Vectors;
	public Dictionary<int, float> Floats;

	public bool IsCrew()
	{
		return _isCrew;
	}

	private bool _isCrew = false;
	public void Awake()
	{
		// Must come before the initialisers below, since the AIHashes Id properties read 0 until
		// Init has run.
		AIHashes.Init();

		_isCrew = ( gameObject.tag == "crew" );

		Booleans = new Dictionary<int, bool>()
		{
			{ AIHashes.HomeId,			false }
		};

		GameObjects = new Dictionary<int, GameObject>()
		{
			{ AIHashes.HitterId,		null }
		};

		Floats = new Dictionary<int, float>()
		{
			{ AIHashes.HitTimeStampId,	float.MinValue}
		};

		// Dictionary.Add throws on a key that is already present, so these crew-only keys depend
		// on Awake having just built fresh dictionaries.
		if (_isCrew)
		{
			Booleans.Add( AIHashes.CanSeePlayerId, false );
			Booleans.Add( AIHashes.CharmedId, false );
			GameObjects.Add( AIHashes.MineId, null );
		}
	}

	private float _hitTimeStamp;
	public float HitTimeStamp
	{
		get { return _hitTimeStamp; }
		set { _hitTimeStamp = value; }
	}


	private GameObject _hitter;
	public GameObject Hitter
	{
		get { return _hitter; }
		set { _hitter = value; }
	}

	private bool _hired;
	public bool Hired
	{
		get { return _hired; }
		set 
		{ 
			// Only a change from false to true sets Status to Jump. Setting true while already
			// hired, or setting false, leaves Status alone.
			if ( value && !_hired )
			{
				Status = eActorStatus.Jump;
			}

			_hired = value; 
		}
	}

	public bool Home
	{
		get
		{
			// Reads the HomeId entry made in Awake. Booleans is null before Awake, so this
			// property needs Awake to have run first.
			return Booleans[AIHashes.HomeId];
		}
		set
		{
			Booleans[AIHashes.HomeId] = value;
		}
	}
}
