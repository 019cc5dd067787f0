/*
 * A lock on the island (dig spot, chest or bridge) that a crew member with the matching trait
 * opens for the player. Entering its trigger adds it to MainScript.Main.TriggerSet, and AcceptKey
 * supplies the prompt text. OnUse calls TryToInteract, which builds the cutscene if needed and
 * sends the crew member with that trait toward an approach point with Status OpeningCrewLock.
 * OpenLock then runs that cutscene once on a new CutSceneRunner. The cutscene builds the bridge or
 * spawns the reward, and for chest and dig locks it destroys this object.
 */
using System;
using UnityEngine;

public class CrewLock : MonoBehaviour, IPlayerTrigger
{
	public eCrewLockType LockType;
	public float SecsPerBridgePiece = 0.3f;
	public BridgePieceFX[] BridgePiecesList;
	public GameObject BridgeCollision;
	public GameObject Door1Collision;
	public GameObject Door2Collision;
	public GameObject HammerSmokeOffset;
	public GameObject ChestRayParticles;
	public GameObject ChestSpawnLocator;
	public GameObject ChestDisplayLocator;
	public eItemType TutorialTreasure = eItemType.HealPlayer;
	private GameObject _spawnedItem;

	/// <summary>
	/// Read by LockType's integer value, so the entry order must follow eCrewLockType's numbering.
	/// </summary>
	string[] CanTip = new String[]
	{
		"TIP_DIG",
		"TIP_UNLOCK",
		"TIP_BRIDGE",
	};

	string[] CannotTip = new String[]
	{
		"TIP_DIG_FAIL",
		"TIP_UNLOCK_FAIL",
		"TIP_BRIDGE_FAIL",
	};

	string IPlayerTrigger.AcceptKey
	{
		get
		{
			// Re-evaluated on every read, so the prompt switches to the fail text whenever the
			// player lacks the required trait.
			if ( MetRequirements )
			{
				return CanTip[(int)LockType];
			}

			return CannotTip[(int)LockType];
		}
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

	void IPlayerTrigger.OnUse()
	{
		// Only a started interaction removes the trigger, so a failed try keeps the prompt
		// available.
		if ( TryToInteract() )
		{
			MainScript.Main.TriggerSet.Remove( gameObject );
		}
	}

	Vector3 IPlayerTrigger.TriggerPosition
	{
		get { return gameObject.transform.position; }
	}

	bool IPlayerTrigger.HasPriority
	{
		get { return false; }
	}

	public bool HasBeenOnScreen;
	public bool BeingOpened { get; set; }

	public bool ShowOnMap 
	{ 
		get 
		{
			// A bridge drops off the map once the cutscene destroys Door1Collision, because a
			// destroyed Unity object compares equal to null.
			if ( LockType == eCrewLockType.Bridge )
			{
				return Door1Collision != null;
			}

			return true;
		} 
	}

	public void Awake()
	{
		BeingOpened = false;

		// An unsolved bridge has its walkway and pieces hidden and both door blockers on. A
		// chest's Animator stays off until SetupCutscene enables it.
		if ( LockType == eCrewLockType.Bridge )
		{
			BridgeCollision.gameObject.SetActive( false );

			for ( int i = 0; i < BridgePiecesList.Length; ++i )
			{
				BridgePiecesList[i].gameObject.SetActive( false );
			}

			Door1Collision.gameObject.SetActive( true );
			Door2Collision.gameObject.SetActive( true );
		}
		else if ( LockType == eCrewLockType.Chest )
		{
			_animator = gameObject.GetComponent<Animator>();
			_animator.enabled = false;
		}

		MainScript.Main.Island.MapCache.AddLock( this );
	}

	public void Update()
	{
		// Once true it stays true, so the reveal check stops after the first hit.
		if ( HasBeenOnScreen == false )
		{
			HasBeenOnScreen = MainScript.Main.PlayerScript.ShouldRevealOnMap( this.gameObject.transform.position );
		}
	}

	public bool MetRequirements
	{
		get
		{
			return MainScript.Main.PlayerScript.BuffController.TraitExists( GetRequiredTrait() );
		}
	}

	/// <summary>
	/// Chest needs Buff_OpenLock and Hammer needs Buff_Dig. Every other type, Bridge included,
	/// falls back to Buff_Bridge.
	/// </summary>
	private eCrewTrait GetRequiredTrait()
	{
		if ( LockType == eCrewLockType.Chest )
		{
			return eCrewTrait.Buff_OpenLock;
		}
		if (LockType == eCrewLockType.Hammer)
		{
			return eCrewTrait.Buff_Dig;
		}

		return eCrewTrait.Buff_Bridge;
	}

	public void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject == MainScript.Main.PlayerObject )
		{
			HasBeenOnScreen = true;
			MainScript.Main.TriggerSet.Add( this );
		}
	}

	public void SetupCutscene()
	{
		if ( LockType == eCrewLockType.Bridge )
		{
			SolveLockCutscene = new CutSceneOps.CutScene( new ICutSceneOp[]
			{
				new CutSceneOps.ActivateObject( new GameObject[] { BridgeCollision }, 0.3f ),
				new CutSceneOps.ActivateBridgePiece( BridgePiecesList, SecsPerBridgePiece ),
				new CutSceneOps.DestroyObject( Door1Collision ),
				new CutSceneOps.DestroyObject( Door2Collision ),
				new CutSceneOps.AwardTrophy( eTrophy.BuildBridge )
			}, true );
		}
		else if ( LockType == eCrewLockType.Chest )
		{
			_animator.enabled = true;
			// The reward is chosen when the cutscene is built. Both callers build it only while
			// SolveLockCutscene is null, so the reward is fixed on the first build.
			var item = MainScript.Main.ItemSettings.GetRandomItem();

			if ( MainScript.Main.JourneyData.IsTutorial)
			{
				item = TutorialTreasure;
			}
			else if ( item == eItemType.Lockpick )
			{
				// Skip
				item = eItemType.TeleportToBoat;
			} 

			_spawnedItem = MainScript.Main.Pool.Item( item );
			_spawnedItem.transform.position = ChestSpawnLocator.transform.position;
			
			// Spawned inactive so that the cutscene's ActivateObject step reveals it at the right
			// moment.
			_spawnedItem.SetActive( false );
			
			// parent it to the island so it doesn't clean up after us
			_spawnedItem.transform.parent = MainScript.Main.Island.transform;

			SecondaryItem itemComponent = _spawnedItem.GetComponent<SecondaryItem>();

			// The arguments are evaluated when this array is built, so the ParticleEffect position
			// is the chest's spot before MoveInstant parks it at ResetPosition.
			SolveLockCutscene = new CutSceneOps.CutScene( new ICutSceneOp[]
			{
				new CutSceneOps.ClearArea( this.gameObject.transform.position + new Vector3(0f,1f,0f) ), // we should clear the area before we even start.
				new CutSceneOps.Wait( 0.3f ),
				new CutSceneOps.Animate( _animator, OpenChestAnimId, false, false ),
				new CutSceneOps.ActivateComponent( itemComponent, false ),
				new CutSceneOps.ActivateObject( _spawnedItem, true ),  // creates the pickup (chest with the item under it)
				new CutSceneOps.Wait( 0.417f ),
				new CutSceneOps.Translate( _spawnedItem, ChestDisplayLocator.transform.position, 1f, Tween.EaseOutCirc, /*fixRotation*/ true ),
				new CutSceneOps.Wait( 1f ),
				new CutSceneOps.MoveInstant( this.gameObject, AITracker.ResetPosition ), // hides the locked chest
				new CutSceneOps.ParticleEffect( eParticleEffect.Appear, this.gameObject.transform.position ),
				new CutSceneOps.Translate( _spawnedItem, ChestSpawnLocator.transform.position, 1f, Tween.EaseInCirc, /*fixRotation*/ true ),
				new CutSceneOps.ActivateComponent( itemComponent, true ),
				new CutSceneOps.AwardTrophy( eTrophy.PickChest ),
				new CutSceneOps.DestroyObject( this.gameObject )
			}, false );
		}
		else
		{
			var item = MainScript.Main.ItemSettings.GetRandomItem();

			if ( MainScript.Main.JourneyData.IsTutorial )
			{
				item = TutorialTreasure;
			}

			_spawnedItem = MainScript.Main.Pool.Item( item );
			_spawnedItem.transform.position = gameObject.transform.position + new Vector3( 0f, 1f, 0f );
			
			// let the item itself activate
			_spawnedItem.SetActive( false );
			
			// parent it to the island so it doesn't clean up after us
			_spawnedItem.transform.parent = MainScript.Main.Island.transform;

			// Here too the ParticleEffect still gets the lock's position after DestroyObject,
			// because that position was read while the array was built.
			SolveLockCutscene = new CutSceneOps.CutScene( new ICutSceneOp[]
			{
				new CutSceneOps.ClearArea( this.gameObject.transform.position + new Vector3(0f,1f,0f) ), // we should clear the area before we even start.
				new CutSceneOps.Wait( 0.3f ),
				new CutSceneOps.ActivateObject( _spawnedItem, true ),  // creates the pickup (chest with the item under it)
				new CutSceneOps.DestroyObject( this.gameObject ),
				new CutSceneOps.AwardTrophy( eTrophy.DigHole ),
				new CutSceneOps.ParticleEffect( eParticleEffect.Appear, this.gameObject.transform.position ),
			}, false );
		}
	}

	public bool TryToInteract()
	{
		// A lock that is already being opened refuses further attempts and returns false.
		if ( BeingOpened )
		{
			return false;
		}

		if ( IsAcceptEnabled )
		{
			if ( SolveLockCutscene == null )
			{
				SetupCutscene();
			}

			// The crew member is found by the same trait that MetRequirements checks. Its
			// BreakCrewLock gets the lock's position as the base target.
			CrewStats crew = MainScript.Main.PlayerScript.BuffController.GetCrewWithTrait( GetRequiredTrait() );
			Brain brain = crew.gameObject.GetComponent<Brain>();
			brain.BreakCrewLock.ApproachTarget = gameObject.transform.position;

			if (LockType == eCrewLockType.Hammer)
			{
				// Hammer: the crew member stands 1 unit from the lock on its own side, measured
				// flat. E.g. crew at (3,5,0) and lock at the origin give direction (1,0,0) and
				// target (1,0,0).
				Vector3 fromPosition = brain.gameObject.transform.position;
				Vector3 toPosition = gameObject.transform.position;
				
				// we only want to face each other in 2D
				fromPosition.y = 0;
				toPosition.y = 0;
				
				Vector3 direction = fromPosition - toPosition;
				direction.Normalize();
				direction *= 1.0f; // distance to stand from the lock when it is broken
				
				brain.BreakCrewLock.ApproachTarget = brain.BreakCrewLock.ApproachTarget + direction;
			} 
			else if ( LockType == eCrewLockType.Chest )
			{
				// Chest: the target is 1.75 units in front of the lock along its forward axis. The
				// bridge case below uses 1.5 units behind it.
				brain.BreakCrewLock.ApproachTarget += gameObject.transform.forward * 1.75f;
			}
			else if ( LockType == eCrewLockType.Bridge )
			{
				Vector3 pointerOffset = gameObject.transform.forward;
				brain.BreakCrewLock.ApproachTarget += pointerOffset * -1.5f;
			}

			brain.BreakCrewLock.CrewLock = this;

			// Nothing opens here. The crew member only gets its target, this lock and the
			// OpeningCrewLock status; the lock itself opens later, through OpenLock.
			brain.Tracker.Status = eActorStatus.OpeningCrewLock;
			return true;
		}

		return false;
	}

	public void OpenLock()
	{
		// _used makes OpenLock run at most once, however often it is called.
		if (_used)
		{
			return;
		}

		_used = true;

		if ( SolveLockCutscene == null )
		{
			SetupCutscene();
		}

		// Any runner left on this object is removed, so only the new one plays SolveLockCutscene.
		CutSceneRunner existing = this.gameObject.GetComponent<CutSceneRunner>();

		if ( existing != null )
		{
			UnityEngine.Object.Destroy( existing );
		}

		CutSceneRunner cutsceneRunner = this.gameObject.AddComponent<CutSceneRunner>();
		cutsceneRunner.Cutscene = SolveLockCutscene;
	}

	public void OnTriggerExit( Collider other )
	{
		if ( other.gameObject == MainScript.Main.PlayerObject )
		{
			MainScript.Main.TriggerSet.Remove( this.gameObject );
		}
	}

	public void OnOpenStart()
	{
		ChestRayParticles.gameObject.SetActive( true );
	}

	public bool IsActive 
	{
		// Inactive once opening has started or OpenLock has run.
		get { return !( BeingOpened || _used ); }	
	}

	public bool IsAcceptEnabled
	{
		// Also off while the player is in a huddle, even when the trait is present.
		get { return MetRequirements && !MainScript.Main.PlayerScript.InHuddle; } // enable crews to pick / interact with lock
	}

	private bool _used;

	private CutSceneOps.CutScene SolveLockCutscene;

	private Animator _animator;

	/// <summary>
	/// Hash of the full state path, used by the chest cutscene's Animate step.
	/// </summary>
	private readonly int OpenChestAnimId = Animator.StringToHash( "Base.open" );

}
