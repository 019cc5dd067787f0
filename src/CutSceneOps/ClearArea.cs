/*
 * Pushes the player and every crew member out of a flat circle round a point, keeping each one's
 * height. Begin does all the work and Update finishes at once.
 */
using UnityEngine;

namespace CutSceneOps
{
    /// <summary>
    /// Moves the player and his crew out to Radius from the point, on the ground plane.
    /// </summary>
    public class ClearArea : ICutSceneOp
    {
        public const float Radius = 1.5f;

        private readonly Vector3 _position;

        public ClearArea(Vector3 position)
        {
            _position = position;
        }

        public void Begin()
        {
            PlayerScript player = MainScript.Main.PlayerScript;
            Clear(player.transform);
            foreach (CrewStats crew in player.Crew)
            {
                Clear(crew.transform);
            }
        }

        private void Clear(Transform actor)
        {
            // Only horizontal distance counts. For example, an actor at point + (0.5, 2, 0) gives
            // away (0.5, 0, 0), inside 1.5, so it is set to (point.x + 1.5, its own y, point.z).
            Vector3 away = actor.position - _position;
            away.y = 0f;
            if (away.magnitude < Radius)
            {
                // An actor standing exactly over the point has no direction to leave by, so it is
                // sent along +x.
                away = away.magnitude > 0f ? away.normalized : Vector3.right;
                actor.position = new Vector3(_position.x, actor.position.y, _position.z) + away * Radius;
            }
        }

        public bool Update(float dt)
        {
            return true;
        }
    }
}
