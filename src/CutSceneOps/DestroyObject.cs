/*
 * Destroys an object when its step begins; Unity does the removal at the end of the frame, and the
 * step finishes at once.
 */
using UnityEngine;

namespace CutSceneOps
{
    public class DestroyObject : ICutSceneOp
    {
        private readonly GameObject _obj;

        public DestroyObject(GameObject obj)
        {
            _obj = obj;
        }

        public void Begin()
        {
            Object.Destroy(_obj);
        }

        public bool Update(float dt)
        {
            return true;
        }
    }
}
