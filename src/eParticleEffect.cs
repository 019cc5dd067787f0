/// <summary>
/// The index into ParticleEffectManager's prefabs.
/// </summary>
public enum eParticleEffect
{
    Appear
}
