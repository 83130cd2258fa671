// Stand-in for Unity's UnityEngine.ParticleSystem: holds its module settings and a playing flag; emits nothing.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        private float m_Duration = 1f;
        private bool m_Loop;
        private float m_StartDelay;
        private float m_StartLifetime = 1f;
        private bool m_Emission = true;
        private float m_RateOverDistance;

        public bool isPlaying { get; private set; }
        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Clear()
        {
        }

        public void Simulate(float t)
        {
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_Ps;

            internal MainModule(ParticleSystem ps)
            {
                m_Ps = ps;
            }

            public float duration { get => m_Ps.m_Duration; set => m_Ps.m_Duration = value; }
            public bool loop { get => m_Ps.m_Loop; set => m_Ps.m_Loop = value; }
            public float startDelayMultiplier { get => m_Ps.m_StartDelay; set => m_Ps.m_StartDelay = value; }
            public float startLifetimeMultiplier { get => m_Ps.m_StartLifetime; set => m_Ps.m_StartLifetime = value; }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_Ps;

            internal EmissionModule(ParticleSystem ps)
            {
                m_Ps = ps;
            }

            public bool enabled { get => m_Ps.m_Emission; set => m_Ps.m_Emission = value; }
            public float rateOverDistanceMultiplier { get => m_Ps.m_RateOverDistance; set => m_Ps.m_RateOverDistance = value; }
        }
    }
}
