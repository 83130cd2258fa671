using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// Reward wheel: a spin spends one daily chance and gives the slot WheelMgr picks; the task rows
    /// below grant chances. The cash slot goes on to the small-cash panel.
    /// </summary>
    public class CreditWheelPanel : AbstractPanel
    {
        private const int CASH_ID = 4;
        private const int CASH_FALLBACK_ID = 5;

        [SerializeField] private CreditWheelItemBase[] m_Items;
        [SerializeField] private WheelTaskItem[] m_TaskItems;
        [SerializeField] private WheelLampMgr m_LampMgr;
        [SerializeField] private CreditWheelPopMsg m_PopMsg;
        [SerializeField] private Text m_TxtChance;
        [SerializeField] private Button m_BtnSpin;
        [SerializeField] private Button m_BtnClose;

        /// <summary>
        /// The free video can be claimed again once its cool-down stamp has passed.
        /// </summary>
        public bool canClickAD
        {
            get { return DataClassHandler<GameData>.data.wheelActData.GetStampWheel() <= long.Parse(CustomExtensions.GetTimeStampUniSec()); }
        }

        protected override void OnUIInit()
        {
            m_BtnSpin.onClick.AddListener(OnClickSpin);
            m_BtnClose.onClick.AddListener(CloseSelfPanel);
            m_LampMgr.Init();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            RegisterEvent(EventID.OnAddDrawTimes, UpdateChance);
            for (int i = 0; i < m_Items.Length && i < TDWheelTable.count; i++)
            {
                m_Items[i].UpdateItem(this, TDWheelTable.dataList[i], i);
            }
            for (int i = 0; i < m_TaskItems.Length; i++)
            {
                m_TaskItems[i].Init(TDWheelTaskTable.GetData(i));
            }
            UpdateChance(0);
        }

        /// <summary>
        /// Starts the cool-down display of the video row after its chance was claimed.
        /// </summary>
        public void DoRemainColdTime()
        {
            for (int i = 0; i < m_TaskItems.Length; i++)
            {
                m_TaskItems[i].UpdateBtnTxt();
            }
        }

        private void UpdateChance(int key, params object[] args)
        {
            m_TxtChance.text = string.Format("剩余次数:{0}", DataClassHandler<GameData>.data.wheelActData.wheelDailyChance);
        }

        private void OnClickSpin()
        {
            var wheelData = DataClassHandler<GameData>.data.wheelActData;
            if (wheelData.wheelDailyChance <= 0)
            {
                FloatMessage.S.ShowMsg("抽奖次数不足，完成任务可获得次数");
                return;
            }
            wheelData.AddDailyWheelChance(-1);
            wheelData.AddDailyWheelDrawTimes();
            m_LampMgr.Shine(true);
            GetReward(WheelMgr.S.GetTarRewards());
        }

        private void GetReward(int id)
        {
            var cash = id == CASH_ID ? CashMgr.S.GetTarCashInfo() : null;
            if (cash != null)
            {
                DataClassHandler<GameData>.data.cashData.SaveCashTimes(cash.id);
                UIMgr.S.OpenTopPanel(CreditUI.LittleCashPanel, null, cash.missionId, cash.cashValue);
            }
            else
            {
                // The first spin always lands on cash; with no cash entry open it becomes the
                // fallback slot, as WheelMgr does for later spins.
                if (id == CASH_ID)
                {
                    id = CASH_FALLBACK_ID;
                }
                PlayerInfoMgr.AddGameToken(TDWheelTable.GetData(id).count);
            }
            m_PopMsg.ShowMsg("", TDWheelTable.GetData(id).rewardName);
        }
    }
}
