using System.Globalization;

namespace Ixberex
{
    /// <summary>
    /// Short text of a big number: 12345 gives "12.35K", 3000000 gives "3M".
    /// </summary>
    public static class BigIntToShortHelper
    {
        public enum ShortType
        {
            Short,      // shortened from 1000 up
            ShortLine,  // kept whole below 1000000, so it still fits one line
        }

        static readonly string[] s_Units = { "", "K", "M", "B", "T" };

        public static string BigToShortString(this BigInteger v, string suffix = "", ShortType t = ShortType.Short)
        {
            int power = 0;
            while (power < s_Units.Length - 1 && v.ScaleDown(power + 1) >= 1 && !(t == ShortType.ShortLine && v < 1000000))
            {
                power++;
            }
            return v.ScaleDown(power).ToString("0.##", CultureInfo.InvariantCulture) + s_Units[power] + suffix;
        }
    }
}
