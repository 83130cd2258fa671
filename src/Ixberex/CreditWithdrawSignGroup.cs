/*
 * Collects the child sign views once and redraws each one by its index: at init, on each
 * withdraw-sign event and on each OnCreditTimeTick event.
 */
using UnityEngine;

namespace Ixberex
{
    public class CreditWithdrawSignGroup : MonoBehaviour
    {
        CreditWithdrawSignItemBase[] m_SignViews;
        AbstractPanel m_HoldingPanel;
        int m_SignId = 0;

        public void InitItems(AbstractPanel panel)
        {
            m_HoldingPanel = panel;
            m_SignViews = GetComponentsInChildren<CreditWithdrawSignItemBase>();

            panel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditDoWithdrawSign, UpdateItems);
            panel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditTimeTick, UpdateItems);

            UpdateItems(0);
        }

        void UpdateItems(int key, params object[] args)
        {
            for (int i = 0; i < m_SignViews.Length; i++)
            {
                // View i is given index i, so the order of the children in the hierarchy decides
                // each view's index.
                m_SignViews[i].SetView(i);
            }
        }
    }
}
