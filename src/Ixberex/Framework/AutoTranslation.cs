using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Fills the Text beside it from the language table by m_Key, formatted with m_Value when set.
    /// </summary>
    public class AutoTranslation : MonoBehaviour
    {
        [SerializeField] protected string m_Key;
        [SerializeField] protected string[] m_Value;

        protected Text m_Text;

        private void OnEnable()
        {
            Translate();
        }

        private void Start()
        {
            Translate();
        }

        public virtual void Translate()
        {
            if (m_Text == null)
            {
                m_Text = GetComponent<Text>();
            }
            if (m_Text != null)
            {
                m_Text.text = m_Value != null && m_Value.Length > 0 ? TDCreditLanguageTable.GetFormat(m_Key, m_Value) : TDCreditLanguageTable.Get(m_Key);
            }
        }
    }
}
