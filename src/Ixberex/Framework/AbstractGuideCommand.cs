namespace Ixberex
{
    /// <summary>
    /// One guide step: SetParam hands it its parameters, Start runs it, and the step ends when it
    /// calls FinishStep.
    /// </summary>
    public abstract class AbstractGuideCommand
    {
        public virtual void SetParam(object[] param)
        {
        }

        public void Start()
        {
            OnStart();
        }

        protected abstract void OnStart();

        protected virtual void OnFinish(bool forceClean)
        {
        }

        protected void FinishStep()
        {
            OnFinish(false);
        }
    }
}
