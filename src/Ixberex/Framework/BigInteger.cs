using System.Globalization;

namespace Ixberex
{
    /// <summary>
    /// Whole number of any size (token and point balances). A struct, so an unset one is 0.
    /// ToString gives the decimal digits that the string constructor reads back.
    /// </summary>
    public struct BigInteger
    {
        System.Numerics.BigInteger m_Value;

        public BigInteger(string value)
        {
            m_Value = System.Numerics.BigInteger.Parse(value, CultureInfo.InvariantCulture);
        }

        BigInteger(System.Numerics.BigInteger value)
        {
            m_Value = value;
        }

        // int converts through long.
        public static implicit operator BigInteger(long v)
        {
            return new BigInteger(new System.Numerics.BigInteger(v));
        }

        public static BigInteger operator +(BigInteger a, BigInteger b)
        {
            return new BigInteger(a.m_Value + b.m_Value);
        }

        public static BigInteger operator *(BigInteger a, BigInteger b)
        {
            return new BigInteger(a.m_Value * b.m_Value);
        }

        public static bool operator <(BigInteger a, BigInteger b)
        {
            return a.m_Value < b.m_Value;
        }

        public static bool operator >(BigInteger a, BigInteger b)
        {
            return a.m_Value > b.m_Value;
        }

        public static bool operator <=(BigInteger a, BigInteger b)
        {
            return a.m_Value <= b.m_Value;
        }

        public static bool operator >=(BigInteger a, BigInteger b)
        {
            return a.m_Value >= b.m_Value;
        }

        // Divides by 1000^power, for the short form.
        internal double ScaleDown(int power)
        {
            return (double)m_Value / System.Math.Pow(1000, power);
        }

        public override string ToString()
        {
            return m_Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
