// Stand-in for the TaurusX ad SDK (TaurusXAdSdk.ScriptMapping): imported by the game, nothing of it is used.
namespace TaurusXAdSdk.ScriptMapping
{
    public static class ScriptMapping
    {
    }
}
