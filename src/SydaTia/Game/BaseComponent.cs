/*
 * Base for entity components: InitComponent stores the owning EntityBase, and the other hooks are
 * empty virtuals for subclasses to override.
 */
namespace SydaTia.Game
{
    public class BaseComponent
    {
        protected EntityBase m_Owner;

        public virtual void InitComponent(EntityBase owner)
        {
            m_Owner = owner;
        }

        public virtual void Start() {}

        public virtual void Tick(float deltaTime) {}

        public virtual void OnDestory() {}

        public virtual void OnDrawGizmos(){}

    }
}
