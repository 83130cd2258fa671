// Stand-in for Unity's UnityEngine.Time: game time that advances only when EngineHost runs a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)EngineHost.s_Time;
        public static float fixedTime => (float)EngineHost.s_Time;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime => deltaTime;
        public static int frameCount { get; internal set; }
    }
}
