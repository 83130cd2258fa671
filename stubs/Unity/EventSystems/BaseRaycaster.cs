// Stand-in for Unity's UnityEngine.EventSystems.BaseRaycaster: the base of GraphicRaycaster.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }
}
