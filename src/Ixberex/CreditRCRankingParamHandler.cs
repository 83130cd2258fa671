/*
 * Turns the fetched JSON array into RankData rows holding name and value as text. GetRankDatas
 * returns null until a fetch succeeds, so callers must handle null.
 */
using System.Collections.Generic;
using LitJson;

namespace Ixberex
{
    /// <summary>
    /// Extra ranking rows ("ranking_param": [{"name": ..., "value": "int"}]); null until fetched.
    /// </summary>
    public class CreditRCRankingParamHandler : CreditRCHandler
    {
        private List<CreditRankPanel.RankData> m_LstRankDatas;

        public CreditRCRankingParamHandler() : base("ranking_param")
        {
        }

        public List<CreditRankPanel.RankData> GetRankDatas()
        {
            return m_LstRankDatas;
        }

        protected override void OnFetched(string value)
        {
            JsonData rows = JsonMapper.ToObject(value);
            // Each fetch builds a new list, so a later reply replaces the rows rather than
            // appending; an empty array gives an empty list.
            m_LstRankDatas = new List<CreditRankPanel.RankData>();
            for (int i = 0; i < rows.Count; i++)
                m_LstRankDatas.Add(new CreditRankPanel.RankData(rows[i]["name"].ToString(), rows[i]["value"].ToString()));
        }
    }
}
