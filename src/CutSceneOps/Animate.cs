using UnityEngine;

namespace CutSceneOps
{
    /// <summary>
    /// Plays an animator state, switching the animator on first or off once it is done, as asked.
    /// </summary>
    public class Animate : ICutSceneOp
    {
        private readonly Animator _animator;
        private readonly int _stateId;
        private readonly bool _enableFirst;
        private readonly bool _disableAfter;

        public Animate(Animator animator, int stateId, bool enableFirst, bool disableAfter)
        {
            _animator = animator;
            _stateId = stateId;
            _enableFirst = enableFirst;
            _disableAfter = disableAfter;
        }

        public void Begin()
        {
            if (_enableFirst)
            {
                _animator.enabled = true;
            }
            _animator.Play(_stateId);
        }

        public bool Update(float dt)
        {
            if (_disableAfter)
            {
                _animator.enabled = false;
            }
            return true;
        }
    }
}
