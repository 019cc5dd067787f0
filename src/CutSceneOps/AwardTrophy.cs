/*
 * Gives a trophy the moment its step begins, then finishes at once, so the cutscene carries on in
 * the same frame.
 */
namespace CutSceneOps
{
    public class AwardTrophy : ICutSceneOp
    {
        private readonly eTrophy _trophy;

        public AwardTrophy(eTrophy trophy)
        {
            _trophy = trophy;
        }

        public void Begin()
        {
            MainScript.TrophyManager.Award(_trophy);
        }

        public bool Update(float dt)
        {
            return true;
        }
    }
}
