/*
 * Base for scroll lists of task rows. Subclasses clone m_ItemBase into m_ObjItems and then call
 * InitItems here to store the panel and hide the template. UpdateItems redraws every row by its
 * index, and ClearItems destroys all clones and forgets them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Ixberex
{
    public class CreditTaskGroupBase : MonoBehaviour
    {
        [SerializeField] protected CreditTaskItemBase m_ItemBase;
        [SerializeField] protected ScrollRect m_Scroll;
        protected List<GameObject> m_ObjItems = new List<GameObject>();
        protected AbstractPanel m_HoldingPanel;

        public virtual void InitItems(AbstractPanel panel)
        {
            m_HoldingPanel = panel;
            m_ItemBase.gameObject.SetActive(false);
        }

        public void ClearItems()
        {
            m_ObjItems.ForEach(p => Destroy(p));
            m_ObjItems.Clear();
        }

        protected void UpdateItems(int key, params object[] args)
        {
            for (int i = 0; i < m_ObjItems.Count; i++)
            {
                // Passes only the stored panel and the row index, not the entry the row was
                // created with.
                m_ObjItems[i].GetComponent<CreditTaskItemBase>().UpdateItem(m_HoldingPanel, i);
            }
        }
    }
}
