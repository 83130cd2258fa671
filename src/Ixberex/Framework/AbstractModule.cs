using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A module component: its work starts in OnComAwake when the component wakes.
    /// </summary>
    public abstract class AbstractModule : MonoBehaviour
    {
        protected void Awake()
        {
            OnComAwake();
        }

        protected abstract void OnComAwake();
    }
}
