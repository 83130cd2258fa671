using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Colour from hex text.
    /// </summary>
    public static class GameExtensions
    {
        // "afaaaa" opaque; "ffffff00" (given with withAlpha) has the alpha as its last pair.
        public static Color HexToColor(string hex, bool withAlpha = false)
        {
            return Helper.String2ColorHex(hex);
        }
    }
}
