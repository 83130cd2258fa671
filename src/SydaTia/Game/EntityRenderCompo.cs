/*
 * Component that keeps the ResLoader it is given at construction. Its OnDestory override does
 * nothing.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class EntityRenderCompo : BaseComponent
    {
        protected ResLoader m_Loader;
        public EntityRenderCompo(ResLoader loader)
        {
            m_Loader = loader;
        }

        public override void OnDestory()
        {
        }
    }
}
