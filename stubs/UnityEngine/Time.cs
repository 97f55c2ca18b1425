// Stand-in for UnityEngine.Time: frame clock, advanced by the player loop (EngineHost) with a fixed step.
namespace UnityEngine
{
    public static class Time
    {
        static float _timeScale = 1f;

        /// <summary>Seconds of the last frame (scaled).</summary>
        public static float deltaTime { get; internal set; }

        /// <summary>Same as deltaTime: the loop's step is fixed, so there is nothing to smooth.</summary>
        public static float smoothDeltaTime { get { return deltaTime; } }

        /// <summary>Game time since start, at the beginning of this frame.</summary>
        public static float time { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value < 0f ? 0f : value; }
        }
    }
}
