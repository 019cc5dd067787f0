/*
 * Shows a revive halo particle above a crew member's head while LifeToGive is set, the crew member
 * is hired and has the Buff_Revive trait. Init must supply the Brain and stats before ManualUpdate
 * runs.
 */
using UnityEngine;
using System;

[Serializable]
public class CrewLifeSystem
{
	public GameObject ParticleSystem;
	public bool LifeToGive = true;

	public float HaloOffset = 0.25f;

	public void Init( Brain brain, CrewStats stats )
	{
		_brain = brain;
		_stats = stats;
	}

	public void ManualUpdate()
	{
		bool show = LifeToGive && _brain.Tracker.Hired && _stats.HasTrait( eCrewTrait.Buff_Revive );

		ParticleSystem.gameObject.SetActive( show );

		if ( show )
		{
			// Eases the halo toward a point above the head bone. At 60 fps t is about 0.17, so it
			// covers about a sixth of the gap each frame. Below 10 fps t passes 1 and Vector3.Lerp
			// clamps it, snapping the halo into place.
			ParticleSystem.gameObject.transform.position = Vector3.Lerp( ParticleSystem.gameObject.transform.position, _brain.HeadBone.transform.position + Vector3.up * (HaloOffset + _stats.GetHaloOffset()), Time.deltaTime * 10.0f );
		}
	}

	private Brain _brain;
	private CrewStats _stats;
}
