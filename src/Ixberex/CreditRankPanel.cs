/*
 * Shows a coin leaderboard. Each open sets the list cell renderer and requests the server ranking.
 * The reply is merged with ranking rows from remote config, sorted by coin value in descending
 * order, and displayed. The player's own 1-based place is found by matching the local user id.
 */
using System.Collections.Generic;
using DG.Tweening;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditRankPanel : AbstractPanel
    {
        /// <summary>
        /// One leaderboard row. The value is kept as a string but must parse as an int for the
        /// sort. The id is empty unless given, and only rows with an id can match the local user.
        /// </summary>
        public class RankData
        {
            public string id;
            public string name;
            public string value;

            public RankData(string name, string value, string id = "")
            {
                this.id = id;
                this.name = name;
                this.value = value;
            }
        }

        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Text m_TxtSelf;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private ScrollRect m_Scroll;
        [SerializeField] private USimpleListView m_LstView;

        /// <summary>
        /// Shared between the reply callback, FindSelfRank and OnCellRenderer. Row i of the view
        /// shows element i.
        /// </summary>
        private List<RankData> m_LstRankDatas;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
            m_LstRankDatas = new List<RankData>();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);

            m_LstView.SetCellRenderer(OnCellRenderer);

            //------- 排行数据
            CreditServerMgr.S.RequestUserRanking(CreditDefine.RANKING_DEFAULT_COUNT, data =>
            {
                // Cleared as each reply arrives, so neither a reopen nor an earlier open's reply
                // keeps old rows.
                m_LstRankDatas.Clear();
                // A null or empty server list is skipped, so the remote-config rows alone can
                // still fill the board.
                if (data.data != null && data.data.Count > 0)
                {
                    for (int i = 0; i < data.data.Count; i++)
                    {
                        m_LstRankDatas.Add(new RankData(data.data[i].name, data.data[i].coin.ToString(), data.data[i].id));
                    }
                }

                //------- 逻辑值
                if (CreditRemoteConfMgr.S.rankingParamHandler != null && CreditRemoteConfMgr.S.rankingParamHandler.GetRankDatas() != null)
                {
                    m_LstRankDatas.AddRange(CreditRemoteConfMgr.S.rankingParamHandler.GetRankDatas());
                }

                // Sorts from highest to lowest. int.Parse throws on a value that is not a whole
                // number, which stops this callback before the view and self rank are set.
                m_LstRankDatas.Sort((a, b) => int.Parse(b.value).CompareTo(int.Parse(a.value)));

                // The view always gets the fixed count, whatever the number of rows. Cells past
                // the end of the list are handed a null row by OnCellRenderer.
                m_LstView.SetDataCount(CreditDefine.RANKING_DEFAULT_COUNT);

                int nSelf = FindSelfRank();
                m_TxtSelf.text = string.Format("我的排名:{0}", nSelf < 0 ? "未上榜" : nSelf.ToString());
            }, false, "coin");
        }

        /// <summary>
        /// Returns the 1-based index of the first row whose id equals the local user id, or -1 when
        /// nothing matches or the user id is empty. An empty id is refused because config rows
        /// default to an empty id and would otherwise match.
        /// </summary>
        private int FindSelfRank()
        {
            for (int i = 0; i < m_LstRankDatas.Count; i++)
            {
                if (!string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) && m_LstRankDatas[i].id == DataClassHandler<CreditLocalData>.data.userId)
                {
                    return i + 1;
                }   
            }

            return -1;
        }

        protected override void OnClose()
        {
            base.OnClose();

        }

        private void OnClickClose()
        {
            CloseSelfPanel();
        }
        

        /// <summary>
        /// Cells without a CreditRankItemBase are left untouched.
        /// </summary>
        private void OnCellRenderer(Transform trsRoot, int index)
        {
            CreditRankItemBase itemBase = trsRoot.GetComponent<CreditRankItemBase>();
            if (itemBase == null)
            {
                return;
            }
            itemBase.SetItem(this, index, index < m_LstRankDatas.Count ? m_LstRankDatas[index] : null);
        }
    }
}
