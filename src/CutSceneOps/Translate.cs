/*
 * Slides an object from where it stands when the step begins to a fixed point, led by a 0-to-1
 * tween that runs on each frame's dt. The step finishes when the tween does.
 */
using System;
using UnityEngine;

namespace CutSceneOps
{
    /// <summary>
    /// Moves an object to a point over a time along an ease; with fixRotation it keeps the
    /// rotation it had at the start.
    /// </summary>
    public class Translate : ICutSceneOp
    {
        private readonly GameObject _obj;
        private readonly Vector3 _to;
        private readonly float _duration;
        private readonly Func<float, float> _ease;
        private readonly bool _fixRotation;
        private Vector3 _from;
        private Quaternion _rotation;
        private Tween _tween;

        public Translate(GameObject obj, Vector3 to, float duration, Func<float, float> ease, bool fixRotation)
        {
            _obj = obj;
            _to = to;
            _duration = duration;
            _ease = ease;
            _fixRotation = fixRotation;
        }

        public void Begin()
        {
            // The start is taken here and not in the constructor, so earlier steps that moved the
            // object are counted.
            _from = _obj.transform.position;
            _rotation = _obj.transform.rotation;
            _tween = new Tween(0f, 1f, _duration, _ease);
        }

        public bool Update(float dt)
        {
            _tween.Update(dt);
            // For example, from (0,0,0) to (4,0,0) at a tween value of 0.25 gives (1,0,0). Lerp
            // clamps the value to 0..1.
            _obj.transform.position = Vector3.Lerp(_from, _to, _tween.Value);
            if (_fixRotation)
            {
                _obj.transform.rotation = _rotation;
            }
            return _tween.IsFinished();
        }
    }
}
