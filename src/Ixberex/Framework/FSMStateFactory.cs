namespace Ixberex
{
    /// <summary>
    /// Builds the states of an FSMStateMachine; the flag says whether each change makes a new state.
    /// </summary>
    public class FSMStateFactory<T>
    {
        public FSMStateFactory(bool alwaysCreate)
        {
        }
    }
}
