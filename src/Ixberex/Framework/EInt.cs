namespace Ixberex
{
    /// <summary>
    /// Int held for table and save fields; converts both ways with int and saves as a plain number.
    /// </summary>
    public struct EInt
    {
        int m_Value;

        public static implicit operator EInt(int v)
        {
            EInt e;
            e.m_Value = v;
            return e;
        }

        public static implicit operator int(EInt e)
        {
            return e.m_Value;
        }
    }
}
