// Stand-in for Unity's Time: frame clock advanced by Engine.Step (scaled and unscaled).
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>
        /// Grows only by the simulated step passed to Advance, unlike Unity, where it follows the
        /// real clock.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = smoothDeltaTime = time = realtimeSinceStartup = 0f;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * scale;
            time += deltaTime;
            realtimeSinceStartup += dt;
            smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
        }
    }
}
