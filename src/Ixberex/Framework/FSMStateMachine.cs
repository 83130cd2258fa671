namespace Ixberex
{
    /// <summary>
    /// State machine of an owner; states come from its factory. No states are registered in this game,
    /// so an update has nothing to run.
    /// </summary>
    public class FSMStateMachine<T>
    {
        public FSMStateFactory<T> stateFactory { get; set; }

        public FSMStateMachine(T owner)
        {
        }

        public void UpdateState(float dt)
        {
        }
    }
}
