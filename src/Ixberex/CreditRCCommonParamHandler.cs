/*
 * Reads the "ratioDampings" array from the fetched JSON into floats, one per damping level; before
 * a fetch, or after a failed one, the CreditDefine defaults stay.
 */
using LitJson;

namespace Ixberex
{
    /// <summary>
    /// Common params ("common_param": {"ratioDampings": [...]}), the reward ratio for each damping level.
    /// </summary>
    public class CreditRCCommonParamHandler : CreditRCHandler
    {
        public float[] ratioDampings = CreditDefine.CREDIT_COINRANDOM_DAMPINGS;

        public CreditRCCommonParamHandler() : base("common_param")
        {
        }

        protected override void OnFetched(string value)
        {
            JsonData ratios = JsonMapper.ToObject(value)["ratioDampings"];
            // A new array replaces the default reference instead of being written into, so
            // CreditDefine's own array stays unchanged.
            ratioDampings = new float[ratios.Count];
            for (int i = 0; i < ratios.Count; i++)
                ratioDampings[i] = float.Parse(ratios[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
