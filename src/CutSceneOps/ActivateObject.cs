/*
 * A cut-scene step that sets objects active or inactive in Begin, then lets a Wait decide when it
 * ends.
 */
using UnityEngine;

namespace CutSceneOps
{
    /// <summary>
    /// Shows the objects and gives them the time to appear, or sets one object's active state.
    /// </summary>
    public class ActivateObject : ICutSceneOp
    {
        private readonly GameObject[] _objects;
        private readonly bool _active;
        private readonly Wait _wait;

        public ActivateObject(GameObject[] objects, float duration)
        {
            _objects = objects;
            _active = true;
            // The array form always activates its objects and waits for the given duration.
            _wait = new Wait(duration);
        }

        public ActivateObject(GameObject obj, bool active)
        {
            _objects = new GameObject[] { obj };
            _active = active;
            // The single-object form can hide the object as well as show it, and it uses a
            // zero-length Wait.
            _wait = new Wait(0f);
        }

        public void Begin()
        {
            foreach (GameObject obj in _objects)
            {
                obj.SetActive(_active);
            }
            _wait.Begin();
        }

        public bool Update(float dt)
        {
            return _wait.Update(dt);
        }
    }
}
