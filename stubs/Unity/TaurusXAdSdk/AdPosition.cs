// Stand-in for the TaurusX ad SDK (TaurusXAdSdk.Api): where a mix view is placed.
namespace TaurusXAdSdk.Api
{
    public enum AdPosition
    {
        Top,
        Center,
    }
}
