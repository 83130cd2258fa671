using LitJson;

namespace Ixberex
{
    /// <summary>
    /// Invitation rule ("invitation": {"inviteCountNeed": N, "inviteCoinNeed": C}): friends needed
    /// and coins each must earn.
    /// </summary>
    public class CreditRCInvitationHandler : CreditRCHandler
    {
        public int inviteCountNeed;
        public int inviteCoinNeed;

        public CreditRCInvitationHandler() : base("invitation")
        {
        }

        protected override void OnFetched(string value)
        {
            JsonData data = JsonMapper.ToObject(value);
            inviteCountNeed = (int)data["inviteCountNeed"];
            inviteCoinNeed = (int)data["inviteCoinNeed"];
        }
    }
}
