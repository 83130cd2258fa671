namespace Ixberex
{
    /// <summary>
    /// Engine events sent by AppLoopMgr from Unity's application messages.
    /// </summary>
    public enum EngineEventID
    {
        OnApplicationPauseChange,   // args[0] = bool paused
        OnApplicationFocusChange,   // args[0] = bool focus
        OnApplicationQuit,
    }
}
