/*
 * A cut-scene step that reveals bridge pieces on a timer and reports done after one interval per
 * piece.
 */
namespace CutSceneOps
{
    /// <summary>
    /// Shows the bridge pieces one after another, one every secsPerPiece.
    /// </summary>
    public class ActivateBridgePiece : ICutSceneOp
    {
        private readonly BridgePieceFX[] _pieces;
        private readonly float _secsPerPiece;
        private float _elapsed;
        private int _shown;

        public ActivateBridgePiece(BridgePieceFX[] pieces, float secsPerPiece)
        {
            _pieces = pieces;
            _secsPerPiece = secsPerPiece;
        }

        public void Begin()
        {
            _elapsed = 0f;
            _shown = 0;
        }

        public bool Update(float dt)
        {
            _elapsed += dt;
            // Piece i shows once the elapsed time reaches i times secsPerPiece, and a large dt can
            // show several pieces in one call. With 4 pieces at 0.5 s they show at 0, 0.5, 1 and
            // 1.5 s, and the step ends at 2 s.
            while (_shown < _pieces.Length && _shown * _secsPerPiece <= _elapsed)
            {
                _pieces[_shown].gameObject.SetActive(true);
                _shown++;
            }
            return _elapsed >= _pieces.Length * _secsPerPiece;
        }
    }
}
