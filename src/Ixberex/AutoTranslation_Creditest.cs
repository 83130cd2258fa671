/*
 * Fills a UI Text with a string formatted from the credit language table, fetching the Text
 * component on first use and logging instead of writing when none is found.
 */
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;
using Ixberex;

namespace Ixberex
{
    public class AutoTranslation_Creditest : AutoTranslation
    {
        public override void Translate()
        {
            if (m_Text == null)
            {
                m_Text = GetComponent<Text>();
            }
            if (m_Text == null)
            {
                Log.e("Not Find Text Componment On:" + gameObject.name);
                return;
            }
            m_Text.text = TDCreditLanguageTable.GetFormat(m_Key, m_Value);
        }
    }
}
