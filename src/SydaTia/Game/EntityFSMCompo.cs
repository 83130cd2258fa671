/*
 * Component that gives its owner an FSMStateMachine, which is created in InitComponent and
 * advanced by deltaTime on each Tick.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class EntityFSMCompo : BaseComponent
    {
        protected FSMStateMachine<EntityBase> m_FSMEntity;
        public FSMStateMachine<EntityBase> fsmMachine
        {
            get { return m_FSMEntity; }
        }

        public override void InitComponent(EntityBase owner)
        {
            base.InitComponent(owner);
            m_FSMEntity = new FSMStateMachine<EntityBase>(m_Owner);
            m_FSMEntity.stateFactory = new FSMStateFactory<EntityBase>(false);
        }

        public override void Tick(float deltaTime)
        {
            // The machine stays null until InitComponent has run, so a Tick before that does
            // nothing.
            if (m_FSMEntity != null)
                m_FSMEntity.UpdateState(deltaTime);
        }
    }
}
