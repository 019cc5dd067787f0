/*
 * Sets an object's world position when its step begins, with no movement over time, and finishes
 * in the same frame.
 */
using UnityEngine;

namespace CutSceneOps
{
    public class MoveInstant : ICutSceneOp
    {
        private readonly GameObject _obj;
        private readonly Vector3 _position;

        public MoveInstant(GameObject obj, Vector3 position)
        {
            _obj = obj;
            _position = position;
        }

        public void Begin()
        {
            _obj.transform.position = _position;
        }

        public bool Update(float dt)
        {
            return true;
        }
    }
}
