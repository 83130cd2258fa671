using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Colour from hex text.
    /// </summary>
    public static class GameExtensions
    {
        // "afaaaa" opaque; with withAlpha the last pair of "ffffff00" is the alpha.
        public static Color HexToColor(string hex, bool withAlpha = false)
        {
            hex = hex.TrimStart('#');
            return Helper.String2ColorHex(withAlpha ? hex : hex.Substring(0, 6));
        }
    }
}
