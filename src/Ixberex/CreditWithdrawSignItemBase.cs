/*
 * Shows one day of the withdrawal sign-in track. SetView resets the row, then classes it against
 * withdrawSignData.signId as signed, current or future. A current day that is not yet signed also
 * needs CreditTickMgr's passed minutes to reach the required play time before the button works and
 * pulses. A click plays an ad, and its callback submits the next sign mission and logs analytics.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditWithdrawSignItemBase : MonoBehaviour
    {
        [SerializeField]
        private Image m_ImgCheck;
        [SerializeField]
        private Button m_BtnSign;
        [SerializeField]
        private Text m_TxtProgress;
        [SerializeField]
        private Text m_TxtDays;
        [SerializeField]
        private Text m_TxtSignedDays;

        private int m_Day;
        private void OnEnable()
        {
            m_BtnSign.onClick.AddListener(OnBtnSignClick);
        }

        private void OnDisable()
        {
            m_BtnSign.onClick.RemoveAllListeners();
        }

        public void SetView(int index)
        {
            // The check mark, button and progress text are reset first, so a reused row keeps
            // nothing from the day it showed before.
            m_Day = index + 1;
            m_TxtDays.text = m_TxtSignedDays.text =$"第{m_Day}天";
            m_ImgCheck.gameObject.SetActive(false);
            m_BtnSign.interactable = false;
            m_TxtProgress.text = "";
            // With signId 2, indexes 0 and 1 show signed, index 2 is the current day, and later
            // indexes stay locked.
            if (index < DataClassHandler<CreditLocalData>.data.withdrawSignData.signId)
            {
                SetSignState(true, false);
            }
            else if (index == DataClassHandler<CreditLocalData>.data.withdrawSignData.signId)
            {
                bool signAble = !DataClassHandler<CreditLocalData>.data.withdrawSignData.isGetDaily();
                SetSignState(false, signAble);
            }
            else
            {
                SetSignState(false, false);
            }
        }

        private void OnBtnSignClick()
        {
            // The submission and both analytics events run only inside the callback handed to
            // PlayAd, not directly on click.
            CustomExtensions.PlayAd("SubmitWithdrawSign",click =>
            {
                CreditServerMgr.S.MissionSubmit(
                    $"{CreditDefine.MISSION_WITHDRAW_SIGN}{DataClassHandler<CreditLocalData>.data.withdrawSignData.signId + 1}");
                DataAnalysisMgr.S.SatoriEvt_CheckIn(m_Day.ToString());
                DataAnalysisMgr.S.CustomEvent("DoWithdrawSign",
                    (DataClassHandler<CreditLocalData>.data.withdrawSignData.signId + 1).ToString());
            },"Reward0",Define.AD_PLACEMENT_REWARD);           
        }

        private void SetSignState(bool isSigned, bool isSignAble)
        {
            // Any earlier tween is killed before a new infinite loop may start, so repeated
            // SetView calls never stack pulses and a signed row stops pulsing.
            m_BtnSign.transform.DOKill();
            if (isSigned)
            {
                m_BtnSign.interactable = false;
                m_ImgCheck.gameObject.SetActive(true);
                return;
            }
            if (isSignAble)
            {
                // With 5 minutes passed and 10 required, the label reads "5/10分钟" and the button
                // stays off.
                if (CreditTickMgr.S.passMin >= CreditDefine.WITHDRAW_SIGN_PLAYTIME_NEED)
                {
                    m_BtnSign.interactable = true;
                    // The button pulses to 102% scale over 0.8s and back, looping until the next
                    // DOKill.
                    m_BtnSign.transform.DOScale(Vector3.one * 1.02f,0.8f).SetLoops(-1,LoopType.Yoyo);
                    m_TxtProgress.text = "点我签到";
                }
                else
                {
                    m_BtnSign.interactable = false;
                    m_TxtProgress.text = $"{CreditTickMgr.S.passMin}/{CreditDefine.WITHDRAW_SIGN_PLAYTIME_NEED}分钟";
                }
            }
            else
            {
                // Future days and a current day already claimed today end here, with no check mark
                // and no prompt.
                m_BtnSign.interactable = false;
                m_ImgCheck.gameObject.SetActive(false);
                m_TxtProgress.text = "";
            }
        }
    }
}
