/*
 * A cut-scene step that enables or disables one component in Begin and finishes on its first
 * Update, since Update always returns true.
 */
using UnityEngine;

namespace CutSceneOps
{
    public class ActivateComponent : ICutSceneOp
    {
        private readonly Behaviour _component;
        private readonly bool _enabled;

        public ActivateComponent(Behaviour component, bool enabled)
        {
            _component = component;
            _enabled = enabled;
        }

        public void Begin()
        {
            _component.enabled = _enabled;
        }

        public bool Update(float dt)
        {
            return true;
        }
    }
}
