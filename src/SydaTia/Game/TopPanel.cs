/*
 * Declares an animated panel with no members beyond those it inherits.
 */
using Ixberex;
using Ixberex.Extension;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class TopPanel : AbstractAnimPanel
    {
    }
}
