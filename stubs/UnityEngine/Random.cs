// Stand-in for UnityEngine.Random: one seedable generator for the whole game.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static int _seed = Environment.TickCount;
        private static System.Random _rng = new System.Random(_seed);

        public static int seed
        {
            get { return _seed; }
            set
            {
                _seed = value;
                _rng = new System.Random(value);
            }
        }

        public static float value
        {
            get { return (float)_rng.NextDouble(); }
        }

        /// <summary>
        /// The upper end is excluded; an empty range gives its lower end.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : _rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)_rng.NextDouble() * (max - min);
        }
    }
}
