using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Turns verified "act_" (jackpot) missions into OnJackPotActDone(portId, bonus) for the jackpot
    /// rows, and saves CreditJackpotData when it changes. Created once by CreditMgr.InitInfo.
    /// </summary>
    public class CreditJPInfoMgr
    {
        public CreditJPInfoMgr()
        {
            DataClassHandler<CreditJackpotData>.data.SetDirtyRecorder(new DataDirtyRecorder());
            DataClassHandler<CreditJackpotData>.EnableAutoSave();
            EventSystem.S.Register(CreditEventID.OnCreditMissionVerified, OnCreditMissionVerified);
        }

        private void OnCreditMissionVerified(int key, params object[] args)
        {
            var result = (CreditHttpPortData.Mission_Submit.SubData)args[0];
            if (result.record.mission_id.StartsWith(CreditDefine.MISSION_JACKPOT))
            {
                EventSystem.S.Send(CreditEventID.OnJackPotActDone, result.record.mission_id, result.record.bonus);
            }
        }
    }
}
