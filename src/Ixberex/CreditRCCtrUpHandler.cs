using LitJson;

namespace Ixberex
{
    /// <summary>
    /// Every-N pop-up frequency ({"ctrUpDuration": N, "ctrUpStart": S}) under the key given.
    /// </summary>
    public class CreditRCCtrUpHandler : CreditRCHandler
    {
        public int ctrUpDuration;
        public int ctrUpStart;

        public CreditRCCtrUpHandler(string key) : base(key)
        {
        }

        protected override void OnFetched(string value)
        {
            JsonData data = JsonMapper.ToObject(value);
            ctrUpDuration = (int)data["ctrUpDuration"];
            ctrUpStart = (int)data["ctrUpStart"];
        }
    }
}
