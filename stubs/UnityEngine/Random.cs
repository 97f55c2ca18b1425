// Stand-in for UnityEngine.Random: a seeded generator (fixed default seed so runs repeat).
namespace UnityEngine
{
    public static class Random
    {
        static int _seed;
        static System.Random _rng = new System.Random(0);

        public static int seed
        {
            get { return _seed; }
            set { _seed = value; _rng = new System.Random(value); }
        }

        /// <summary>0..1 inclusive.</summary>
        public static float value { get { return (float)(_rng.Next(0, 0x1000001) / (double)0x1000000); } }

        /// <summary>Integer in [min, max); min when max &lt;= min.</summary>
        public static int Range(int min, int max) { return max <= min ? min : _rng.Next(min, max); }

        /// <summary>Float in [min, max].</summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0f, 2f * Mathf.PI);
                float radius = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
            }
        }
    }
}
