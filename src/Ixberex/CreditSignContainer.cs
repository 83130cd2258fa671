/*
 * Keeps the sign-in day views in step with sign data: every CreditSignItemBase child is told its
 * index when the container is set up and again each time OnCreditDoSign is raised.
 */
using UnityEngine;

namespace Ixberex
{
    public class CreditSignContainer : MonoBehaviour
    {
        private CreditSignItemBase[] m_SignViews;
        private AbstractPanel m_HoldingPanel;
        private int m_SignId;

        public void InitItems(AbstractPanel panel)
        {
            m_HoldingPanel = panel;
            // Collected once per InitItems call. Each view's index is its position in this child
            // order.
            m_SignViews = GetComponentsInChildren<CreditSignItemBase>();
            // Registered through the owning panel rather than this component.
            panel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditDoSign, UpdateItems);
            UpdateItems(0);
        }
        
        private void UpdateItems(int key, params object[] args)
        {
            for (int i = 0; i < m_SignViews.Length; i++)
            {
                m_SignViews[i].SetView(i);
            }
        }
    }
}
