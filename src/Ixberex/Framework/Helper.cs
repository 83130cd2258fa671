using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Parsing of table and config strings.
    /// </summary>
    public static class Helper
    {
        // "c7b1e0" or "ffffff00" (last pair alpha), no '#'.
        public static Color String2ColorHex(string hex)
        {
            float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
            float g = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
            float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
            float a = hex.Length >= 8 ? int.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
            return new Color(r, g, b, a);
        }

        // "10|20|30" with "|" gives 10, 20, 30.
        public static List<int> String2ListInt(string s, string sep)
        {
            var list = new List<int>();
            foreach (var part in s.Split(sep))
            {
                list.Add(int.Parse(part));
            }
            return list;
        }

        // "x, y, z".
        public static Vector3 String2Vector3(string s)
        {
            var parts = s.Split(',');
            return new Vector3(String2Float(parts[0]), String2Float(parts[1]), String2Float(parts[2]));
        }

        // Also used as an extension: strPt.String2Float(). Text that is no number gives 0.
        public static float String2Float(this string s)
        {
            float f;
            float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
            return f;
        }

        // "true" (any case) or "1".
        public static bool String2Bool(string s)
        {
            s = s.Trim();
            return s == "1" || s.ToLowerInvariant() == "true";
        }
    }
}
