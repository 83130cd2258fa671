using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of a cell of USimpleListView.
    /// </summary>
    public class IUListItemView : MonoBehaviour
    {
    }
}
