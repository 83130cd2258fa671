using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A list of cells cloned from a template child. SetDataCount shows that many cells and calls
    /// the renderer for each index; spare cells are hidden and kept for later.
    /// </summary>
    public class USimpleListView : MonoBehaviour
    {
        [SerializeField] private GameObject m_ItemTemplate;

        private Action<Transform, int> m_CellRenderer;
        private List<GameObject> m_Cells = new List<GameObject>();

        public void SetCellRenderer(Action<Transform, int> renderer)
        {
            m_CellRenderer = renderer;
        }

        public void SetDataCount(int count)
        {
            m_ItemTemplate.SetActive(false);
            for (int i = 0; i < Math.Max(count, m_Cells.Count); i++)
            {
                if (i == m_Cells.Count)
                {
                    GameObject cell = Instantiate(m_ItemTemplate);
                    cell.name = m_ItemTemplate.name + "_" + i;
                    cell.transform.SetParent(m_ItemTemplate.transform.parent, false);
                    m_Cells.Add(cell);
                }
                m_Cells[i].SetActive(i < count);
                if (i < count)
                {
                    m_CellRenderer(m_Cells[i].transform, i);
                }
            }
        }
    }
}
