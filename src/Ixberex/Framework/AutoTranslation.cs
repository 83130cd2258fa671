using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Base of a Text filled from a language table by m_Key (formatted with m_Value); the subclass
    /// names the table in Translate, which runs whenever the object is enabled.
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

        public virtual void Translate()
        {
        }
    }
}
