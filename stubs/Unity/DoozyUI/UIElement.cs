// Stand-in for DoozyUI's DoozyUI.UIElement: a UI element an effect can follow; nothing more is used.
using UnityEngine;

namespace DoozyUI
{
    public class UIElement : MonoBehaviour
    {
    }
}
