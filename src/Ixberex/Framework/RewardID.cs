namespace Ixberex
{
    /// <summary>
    /// Rewarded-ad tags named through nameof.
    /// </summary>
    public enum RewardID
    {
        WheelAct,
    }
}
