/*
 * Privacy notice whose OK button closes the panel. On each open it shows one of two text blocks,
 * chosen by the inspector-set m_PrivacyType.
 */
using DG.Tweening;
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class PrivacyPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnOk;
        [SerializeField] PrivacyType m_PrivacyType;
        [SerializeField] Text m_TxtModoo;
        [SerializeField] Text m_TxtWebeye;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            // Bound in OnUIInit rather than on open, so reopening adds no duplicate handler.
            m_BtnOk.onClick.AddListener(CloseSelfPanel);
        }


        protected override void OnOpen()
        {

            base.OnOpen();

            switch(m_PrivacyType)
            {
                case PrivacyType.Modoo:
                    m_TxtWebeye.gameObject.SetActive(false);
                    m_TxtModoo.gameObject.SetActive(true);
                    break;
                case PrivacyType.WebEye:
                    m_TxtWebeye.gameObject.SetActive(true);
                    m_TxtModoo.gameObject.SetActive(false);
                    break;
                // Any other type falls back to the same text as Modoo.
                default:
                    m_TxtWebeye.gameObject.SetActive(false);
                    m_TxtModoo.gameObject.SetActive(true);
                    break;


            }


        }

        protected override void OnClose()
        {
            base.OnClose();
        }
    }
}
