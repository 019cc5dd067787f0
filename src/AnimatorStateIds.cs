using UnityEngine;

/// <summary>
/// Hashed names of the animator states that the game plays by code.
/// </summary>
public static class AnimatorStateIds
{
    public static readonly int DesertIdle1Id = Animator.StringToHash("Base.desert_idle_1");
    public static readonly int DesertIdle2Id = Animator.StringToHash("Base.desert_idle_2");
    public static readonly int IceIdleId = Animator.StringToHash("Base.ice_idle");
    public static readonly int SwampIdleId = Animator.StringToHash("Base.swamp_idle");
}
