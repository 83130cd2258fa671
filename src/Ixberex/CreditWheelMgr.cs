/*
 * Picks a wheel entry at random, weighted by the table's weight column. On first use it builds a
 * list of running weight totals, then draws a number below the total and returns the first index
 * whose running total exceeds it.
 */
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    public class CreditWheelMgr : TSingleton<CreditWheelMgr>
    {
        /// <summary>
        /// Running weight totals, built once on first use; later changes to the table are not
        /// picked up.
        /// </summary>
        private List<int> m_LstWeights = null;
        
        public void Init()
        {
            
        }

        public int GetRandomTarId()
        {
            if (m_LstWeights == null)
            {
                int allWeights = 0;
                m_LstWeights = new List<int>();
                for (int i = 0; i < TDCreditWheelTable.count; ++i)
                {
                    allWeights += TDCreditWheelTable.dataList[i].weight;
                    m_LstWeights.Add(allWeights);
                }
            }

            // Example: weights 2, 3, 5 give totals 2, 5, 10; a draw of 4 is below 5 but not 2, so
            // index 1 is returned.
            int index = RandomHelper.Range(0, m_LstWeights[m_LstWeights.Count - 1]);
            for (int i = 0; i < m_LstWeights.Count; ++i)
            {
                if (index < m_LstWeights[i])
                {
                    return i;
                }
            }

            // Reached only if the draw is not below the last total.
            return 0;
        }
    }
}
