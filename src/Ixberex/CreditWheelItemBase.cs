/*
 * Fills one wheel segment with its reward icon, count and name from a TDWheel config entry.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditWheelItemBase : MonoBehaviour
    {
        [SerializeField]
        private Text m_TxtNum;
        [SerializeField]
        private Text m_TxtName;
        [SerializeField]
        private Image m_ImgIcon;
        public void UpdateItem(AbstractPanel panel, TDWheel conf, int index)
        {           
            m_ImgIcon.gameObject.SetActive(true);
                m_ImgIcon.sprite = panel.FindSprite(conf.spriteName);
            m_ImgIcon.SetNativeSize();
            // Type 2 icons are drawn at 60% of native size, and every other type at full size.
            m_ImgIcon.transform.localScale =Vector3.one* (conf.type == 2 ? 0.6f : 1) ;
            // Counts below 1 leave the count label empty.
            m_TxtNum.text = conf.count >= 1 ? $"x{conf.count}" : "";
            m_TxtName.text = conf.rewardName;
        }
   }
}
