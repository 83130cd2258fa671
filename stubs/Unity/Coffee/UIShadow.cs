// Stand-in for Coffee's Coffee.UIExtensions.UIShadow: a shadow colour, nothing drawn.
using UnityEngine;

namespace Coffee.UIExtensions
{
    public class UIShadow : MonoBehaviour
    {
        [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        public Color effectColor
        {
            get { return m_EffectColor; }
            set { m_EffectColor = value; }
        }
    }
}
