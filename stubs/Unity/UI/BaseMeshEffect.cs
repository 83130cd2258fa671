// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect: the base of mesh effects such as Coffee's UIShadow.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
    }
}
