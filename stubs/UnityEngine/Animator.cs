// Stand-in for UnityEngine.Animator: it records the state it is told to play; there are no clips.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash;
    }

    public class Animator : Behaviour
    {
        private int _state;

        /// <summary>
        /// A stable hash of the name (FNV-1a).
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name) { h = (h ^ c) * 16777619; }
                return (int)h;
            }
        }

        public void Play(int stateNameHash)
        {
            _state = stateNameHash;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { fullPathHash = _state };
        }
    }
}
