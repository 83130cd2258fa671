using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// The player's credit account as last seen from the server, plus the local daily counters.
    /// Saved as JSON by DataClassHandler&lt;CreditLocalData&gt;; an empty userId means "not registered".
    /// </summary>
    public class CreditLocalData : IDataClass
    {
        // internal: LitJson saves public static members too.
        internal static CreditLocalData data => DataClassHandler<CreditLocalData>.data;

        public string userId = "";
        public string wechatId = "";
        public string nickname = "";
        public string headImgurl = "";
        public string inviteCode = "";
        // Coins as a decimal integer string.
        public string strPt = "0";

        // Drop bonuses taken today.
        public int dropBonusCount;

        public CreditTaskData taskData = new CreditTaskData();
        public CreditAchievementData achievementData = new CreditAchievementData();
        public CreditSignData signData = new CreditSignData();
        public CreditSignData withdrawSignData = new CreditSignData();
        public CreditDrawData drawData = new CreditDrawData();
        public CreditWithdrawData withdrawData = new CreditWithdrawData();

        public BigInteger GetPts()
        {
            return string.IsNullOrEmpty(strPt) ? 0 : new BigInteger(strPt);
        }

        // The server's coin total replaces the local one.
        public void SetPtCount(long count)
        {
            strPt = count.ToString();
            EventSystem.S.Send(CreditEventID.OnCreditPtUpdate);
        }

        public void AddPtCount(BigInteger count)
        {
            strPt = (GetPts() + count).ToString();
            EventSystem.S.Send(CreditEventID.OnCreditPtUpdate);
        }

        // Copies the server's user object.
        public void UpdateNetData(CreditHttpPortData.UserData user)
        {
            if (user == null)
            {
                return;
            }
            userId = user.id ?? "";
            wechatId = user.wechat_id ?? "";
            nickname = user.nickname ?? "";
            headImgurl = user.head_img_url ?? "";
            inviteCode = user.invitation_code ?? "";
            SetPtCount(user.coin);
        }

        // A new day: daily counters, draws and daily tasks start over.
        public void ResetDailyParams()
        {
            dropBonusCount = 0;
            drawData.ResetDaily();
            taskData.ResetDaily();
            DataClassHandler<CreditJackpotData>.data.ResetDailyParams();
        }

        public void DoShareBonus()
        {
            CheckTasks(CreditTaskRecorder.TYPE_SHARE);
        }

        public void DoAdBonus()
        {
            CheckTasks(CreditTaskRecorder.TYPE_AD_BONUS);
        }

        public void DoDropBonus()
        {
            dropBonusCount++;
            CheckTasks(CreditTaskRecorder.TYPE_DROP);
        }

        // Daily tasks and achievements of this type (a CreditTaskType name or a TYPE_ of the recorder) re-check.
        public void CheckTasks(string type)
        {
            taskData.Check(type, this);
            achievementData.Check(type, this);
            EventSystem.S.Send(CreditEventID.OnCreditTaskChecked);
        }
    }
}
