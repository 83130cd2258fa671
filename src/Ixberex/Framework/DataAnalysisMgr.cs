namespace Ixberex
{
    /// <summary>
    /// Analytics: each event is a log line.
    /// </summary>
    public class DataAnalysisMgr : TMonoSingleton<DataAnalysisMgr>
    {
        public void CustomEvent(string evt, string label = null)
        {
            Log.i("[Analytics] {0} {1}", evt, label ?? "");
        }

        public void SatoriEvt_CheckIn(string day)
        {
            Log.i("[Analytics] check-in day {0}", day);
        }
    }
}
