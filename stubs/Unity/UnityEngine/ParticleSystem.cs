// Stand-in for Unity's UnityEngine.ParticleSystem: default module settings; emits nothing.
namespace UnityEngine
{
    /// <summary>
    /// Play and Clear do nothing, unlike Unity's. The module properties are read-only fixed values.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        public MainModule main => new MainModule();
        public EmissionModule emission => new EmissionModule();

        public void Play()
        {
        }

        public void Clear()
        {
        }

        public struct MainModule
        {
            public float duration => 1f;
            public bool loop => false;
            public float startDelayMultiplier => 0f;
            public float startLifetimeMultiplier => 1f;
        }

        public struct EmissionModule
        {
            public bool enabled => true;
            public float rateOverDistanceMultiplier => 0f;
        }
    }
}
