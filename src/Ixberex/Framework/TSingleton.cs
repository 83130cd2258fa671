namespace Ixberex
{
    /// <summary>
    /// Plain (non-MonoBehaviour) singleton: S creates the instance on first use.
    /// </summary>
    public class TSingleton<T> where T : class, new()
    {
        private static T m_Instance;

        public static T S
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new T();
                }
                return m_Instance;
            }
        }
    }
}
