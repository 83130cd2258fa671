/*
 * Runs the jackpot draw screen from CreditJackpotData: a click is ignored while the wheel spins
 * and refused with a message when no chances remain; otherwise the wheel spins and, once it stops,
 * one chance moves from current to drawn. The chance rows and the count label are refreshed on
 * each open, and the label again on OnActValueChanged.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Jackpot: a draw spends one chance on the draw wheel; the task rows earn chances, and the prize
    /// rows show what the pieces add up to.
    /// </summary>
    public class CreditJackpotPanel : AbstractPanel
    {
        [SerializeField] private CreditDrawGroup m_DrawGroup;
        [SerializeField] private CreditMyPrizeGroup m_PrizeGroup;
        [SerializeField] private CreditMoreChanceItemBase[] m_ChanceItems;
        [SerializeField] private Text m_TxtDrawCount;
        [SerializeField] private Button m_BtnDraw;
        [SerializeField] private Button m_BtnClose;

        protected override void OnUIInit()
        {
            m_BtnDraw.onClick.AddListener(OnClickDraw);
            m_BtnClose.onClick.AddListener(CloseSelfPanel);
            // Prize rows are set up once, while the draw group and the chance rows are reset on
            // every open.
            m_PrizeGroup.Init();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_DrawGroup.Init(this);
            var tasks = DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas();
            // Only as many rows as both the items and the tasks allow.
            for (int i = 0; i < m_ChanceItems.Length && i < tasks.Count; i++)
            {
                m_ChanceItems[i].InitData(i, this);
            }
            RegisterEvent(CreditEventID.OnActValueChanged, UpdateDrawCount);
            // Filled at once instead of waiting for the first event; the key is unused.
            UpdateDrawCount(0);
        }

        private void UpdateDrawCount(int key, params object[] args)
        {
            m_TxtDrawCount.text = string.Format("剩余抽奖次数:{0}", DataClassHandler<CreditJackpotData>.data.m_CurrentDrawCount);
        }

        private void OnClickDraw()
        {
            var data = DataClassHandler<CreditJackpotData>.data;
            if (!m_DrawGroup.IsDrawStop())
            {
                return;
            }
            if (data.m_CurrentDrawCount <= 0)
            {
                FloatMessage.S.ShowMsg("抽奖次数不足，完成任务可获得次数");
                return;
            }
            m_DrawGroup.StartDraw(() =>
            {
                data.AddDrawnCount(1);
                data.SubCurrentDrawCount();
                UpdateDrawCount(0);
            });
        }
    }
}
