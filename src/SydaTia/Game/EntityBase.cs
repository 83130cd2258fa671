using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// An entity owning components that it ticks; EntityMgr assigns the id.
    /// </summary>
    public class EntityBase
    {
        protected List<BaseComponent> m_Components = new List<BaseComponent>();

        public int EntityID { get; set; }

        public void Tick(float dt)
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                m_Components[i].Tick(dt);
            }
        }

        public void Dispose()
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                m_Components[i].OnDestory();
            }
            m_Components.Clear();
        }
    }
}
