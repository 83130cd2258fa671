/*
 * Spawns pop-coin UI objects on a repeating timer whose delay comes from the credit config,
 * keeping at most m_LimitInScreen (3) in m_Coins. AddDropGetCount records a collected coin's bonus
 * and removes that coin from the list. Once the recorded count reaches the configured daily
 * maximum, or an OnDropMax event arrives, OnDropMax stops the timer and hides every tracked coin.
 * Init must run after GameplayMgr has created the ResLoader that OnDropCoin loads the prefab from.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
    public class DropCoinMgr : TSingleton<DropCoinMgr>
    {

        int m_DropMaxCount;
        int m_DropTimer = -1;
        int m_LimitInScreen = 3;
        List<WorldUI_PopCoin> m_Coins = new List<WorldUI_PopCoin>();

        public void Init()
        {
            m_DropTimer = Timer.S.Post2Scale(OnDropCoin, TDCreditConstTable.GetKeyInt(CreditDefine.DAILY_DROP_DELAY),-1);
            EventSystem.S.Register(EventID.OnDropMax, OnDropMax);
            m_DropMaxCount = TDCreditConstTable.GetKeyInt(CreditDefine.DAILY_DROP_COUNT);
        }


        void OnDropCoin(int count)
        {
            // Ticks that arrive while three coins are still tracked are dropped, not queued, so a
            // new coin appears only after one is collected.
            if (m_Coins.Count >= m_LimitInScreen)
            {
                return;
            }
            var goCoin = GameObject.Instantiate(GameplayMgr.S.ResLoader.LoadSync("WorldUI_PopCoin") as GameObject);
            goCoin.transform.SetParent(UIMgr.S.uiRoot.panelRoot);
            m_Coins.Add(goCoin.GetComponent<WorldUI_PopCoin>());
        }

        public void AddDropGetCount(WorldUI_PopCoin coin)
        {
            CreditLocalData.data.DoDropBonus();
            if (m_Coins.Contains(coin))
            {
                m_Coins.Remove(coin);
            }

            if (CreditLocalData.data.dropBonusCount >= m_DropMaxCount)
            {
                OnDropMax(0);
            }
            DataAnalysisMgr.S.CustomEvent("GetDropCoin");
        }

        void OnDropMax(int key,params object[] args)
        {
            if (m_DropTimer > 0)
            {
                Timer.S.Cancel(m_DropTimer);
                m_DropTimer = -1;
            }
            for (int i = 0; i < m_Coins.Count; i++)
            {
                if (m_Coins[i] != null)
                    m_Coins[i].Hide();
            }
            m_Coins.Clear();
        }
    }
}
