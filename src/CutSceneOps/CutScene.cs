namespace CutSceneOps
{
    /// <summary>
    /// Steps run in order; steps that take no time run in the same frame. With pauseCritters, the
    /// critters hold still until it ends.
    /// </summary>
    public class CutScene
    {
        private readonly ICutSceneOp[] _ops;
        private readonly bool _pauseCritters;
        private int _current;
        private bool _begun;

        public CutScene(ICutSceneOp[] ops, bool pauseCritters)
        {
            _ops = ops;
            _pauseCritters = pauseCritters;
        }

        /// <summary>
        /// Runs this frame's part; true once every step is done.
        /// </summary>
        public bool Update(float dt)
        {
            while (_current < _ops.Length)
            {
                if (!_begun)
                {
                    _begun = true;
                    MainScript.Main.PauseCritter |= _pauseCritters;
                    _ops[_current].Begin();
                }
                if (!_ops[_current].Update(dt))
                {
                    return false;
                }
                _current++;
                _begun = false;
            }
            if (_pauseCritters)
            {
                MainScript.Main.PauseCritter = false;
            }
            return true;
        }
    }
}
