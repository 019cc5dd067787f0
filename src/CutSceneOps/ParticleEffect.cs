/*
 * Plays a particle effect at a point and finishes at once, so the cutscene does not wait for the
 * particles. The manager keeps one instance per effect, so a replay moves that instance.
 */
using UnityEngine;

namespace CutSceneOps
{
    public class ParticleEffect : ICutSceneOp
    {
        private readonly eParticleEffect _effect;
        private readonly Vector3 _position;

        public ParticleEffect(eParticleEffect effect, Vector3 position)
        {
            _effect = effect;
            _position = position;
        }

        public void Begin()
        {
            MainScript.Main.ParticleEffectManager.Play(_effect, _position);
        }

        public bool Update(float dt)
        {
            return true;
        }
    }
}
