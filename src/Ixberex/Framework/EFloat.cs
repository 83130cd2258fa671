namespace Ixberex
{
    /// <summary>
    /// Float held for table fields; converts both ways with float.
    /// </summary>
    public struct EFloat
    {
        float m_Value;

        public static implicit operator EFloat(float v)
        {
            EFloat e;
            e.m_Value = v;
            return e;
        }

        public static implicit operator float(EFloat e)
        {
            return e.m_Value;
        }
    }
}
