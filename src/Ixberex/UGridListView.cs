using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// List of cells made from an item template: the serialized item prefab, else the list's first
    /// child carrying a UListItemView (else its first child), hidden once found. SetDataCount shows that many cells, making more
    /// as needed, and hands each cell's root Transform and row index to the cell renderer.
    /// </summary>
    public class UGridListView : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_ItemTemplate;
        private Action<Transform, int> m_CellRenderer;
        private List<GameObject> m_Cells = new List<GameObject>();
        private int m_DataCount;

        public void SetCellRenderer(Action<Transform, int> renderer)
        {
            m_CellRenderer = renderer;
        }

        public void SetDataCount(int count)
        {
            m_DataCount = Mathf.Max(0, count);
            GameObject template = GetTemplate();
            if (template == null)
            {
                Log.w("UGridListView {0}: no item template.", name);
                return;
            }

            while (m_Cells.Count < m_DataCount)
            {
                GameObject cell = Instantiate(template, transform);
                cell.name = template.name + "_" + m_Cells.Count;
                m_Cells.Add(cell);
            }

            for (int i = 0; i < m_Cells.Count; ++i)
            {
                m_Cells[i].SetActive(i < m_DataCount);
            }
            for (int i = 0; i < m_DataCount; ++i)
            {
                if (m_CellRenderer != null)
                {
                    m_CellRenderer(m_Cells[i].transform, i);
                }
            }
        }

        private GameObject GetTemplate()
        {
            for (int i = 0; i < transform.childCount && m_ItemTemplate == null; ++i)
            {
                GameObject child = transform.GetChild(i).gameObject;
                if (child.GetComponent<UListItemView>() != null)
                {
                    m_ItemTemplate = child;
                }
            }
            if (m_ItemTemplate == null && transform.childCount > 0)
            {
                m_ItemTemplate = transform.GetChild(0).gameObject;
            }
            if (m_ItemTemplate != null)
            {
                m_ItemTemplate.SetActive(false);
            }
            return m_ItemTemplate;
        }
    }
}
