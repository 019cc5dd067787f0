/*
 * Holds the cutscene for a number of seconds. At zero or less, the first Update finishes it in the
 * same frame.
 */
namespace CutSceneOps
{
    public class Wait : ICutSceneOp
    {
        private readonly float _seconds;
        private float _elapsed;

        public Wait(float seconds)
        {
            _seconds = seconds;
        }

        public void Begin()
        {
            // Resetting here lets the same step run again from zero.
            _elapsed = 0f;
        }

        public bool Update(float dt)
        {
            _elapsed += dt;
            return _elapsed >= _seconds;
        }
    }
}
