/*
 * Inspector-tuned screen shake settings, with an intensity and a duration pair for each kind of
 * event.
 */
using System;

/// <summary>
/// Intensity and duration in seconds of each kind of screen shake.
/// </summary>
[Serializable]
public class ScreenShakeSettings
{
    public float ContainerDestroyIntensity = 0.3f;
    public float ContainerDestroyDuration = 0.2f;
    public float PlayerJumpLandIntensity = 0.2f;
    public float PlayerJumpLandDuration = 0.15f;
    public float SmashableDestroyIntensity = 0.2f;
    public float SmashableDestroyDuration = 0.2f;
    public float PlayerHitsEnemyIntensity = 0.15f;
    public float PlayerHitsEnemyDuration = 0.1f;
    public float PlayerDamagedIntensity = 0.4f;
    public float PlayerDamagedDuration = 0.25f;
    /// <summary>
    /// The door opening shakes longest of all, at a full second.
    /// </summary>
    public float DoorOpenIntensity = 0.5f;
    public float DoorOpenDuration = 1f;
    /// <summary>
    /// Explosions have the strongest intensity of any event here.
    /// </summary>
    public float ExplodeIntensity = 0.6f;
    public float ExplodeDuration = 0.4f;
    public float BulletIntensity = 0.1f;
    public float BulletDuration = 0.1f;
    public float DropBombIntensity = 0.3f;
    public float DropBombDuration = 0.2f;
}
