using System;

namespace Ixberex
{
    /// <summary>
    /// Application loop host: invokes onUpdate every frame and turns Unity's application
    /// messages into EngineEventID events.
    /// </summary>
    public class AppLoopMgr : TMonoSingleton<AppLoopMgr>
    {
        public Action onUpdate;

        private void Update()
        {
            onUpdate?.Invoke();
        }

        private void OnApplicationPause(bool pause)
        {
            EventSystem.S.Send(EngineEventID.OnApplicationPauseChange, pause);
        }

        private void OnApplicationFocus(bool focus)
        {
            EventSystem.S.Send(EngineEventID.OnApplicationFocusChange, focus);
        }

        private void OnApplicationQuit()
        {
            EventSystem.S.Send(EngineEventID.OnApplicationQuit);
        }
    }
}
