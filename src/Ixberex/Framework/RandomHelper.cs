namespace Ixberex
{
    /// <summary>
    /// Random numbers as UnityEngine.Random.Range: the int form excludes max, the float form includes it.
    /// </summary>
    public static class RandomHelper
    {
        public static int Range(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public static float Range(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }
    }
}
