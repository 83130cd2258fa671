/*
 * Shows one day of a sign-in calendar and submits that day's sign-in. SetView compares the row
 * index with the stored progress (signId) to mark the row signed, currently signable or future,
 * and sends the current day's state as an event. The reward text prefers the server mission bonus
 * over the local config value. A click submits a mission id built from signId + 1 and logs an
 * analytics check-in.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditSignItemBase : MonoBehaviour
    {
        [SerializeField]
        private Image m_ImgCheck;
        [SerializeField]
        private Image m_ImgSigning;
        [SerializeField]
        private Button m_BtnSign;
        [SerializeField]
        private Text m_TxtPrize;
        [SerializeField]
        private Text m_TxtDays;
        [SerializeField]
        private Image m_ImgDoSign;

        private int m_Day;
        private TDCreditSign m_Conf;
        /// <summary>
        /// The listener is added on enable and all listeners are cleared on disable, so a row
        /// toggled repeatedly holds one handler.
        /// </summary>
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
            // Rows are zero-based while days are one-based: index 0 is day 1.
            m_Day = index + 1;
            if (m_Conf == null)
            {
                m_Conf = TDCreditSignTable.GetData(m_Day);
            }

            CreditHttpPortData.Get_Mission_Info.SubDataItem server =
                CreditTaskMgr.S.GetServerMissionInfo(m_Conf.serverID);
            // When the server has no entry for this mission, the config coin count is shown
            // instead.
            double signCoins = server != null ? server.bonus : m_Conf.coinsCount;

            if (m_TxtPrize != null)
            {
                m_TxtPrize.text = string.Format("+{0}金币", signCoins);
            }

            // With signId 3, indexes 0–2 show signed, index 3 is the current day and indexes 4 and
            // up are future.
            if (index < DataClassHandler<CreditLocalData>.data.signData.signId)
            {
                SetSignState(true, false);
            }
            else if (index == DataClassHandler<CreditLocalData>.data.signData.signId)
            {
                bool signAble = !DataClassHandler<CreditLocalData>.data.signData.isGetDaily();
                EventSystem.S.Send(CreditEventID.OnCreditSignChecked, signAble, index);
                SetSignState(false, signAble);
            }
            else
            {
                SetSignState(false, false);
            }
        }

        private void OnBtnSignClick()
        {
            CreditServerMgr.S.MissionSubmit(
                $"{CreditDefine.MISSION_SIGN}{DataClassHandler<CreditLocalData>.data.signData.signId + 1}");
            DataAnalysisMgr.S.SatoriEvt_CheckIn(m_Day.ToString());
        }

        private void SetSignState(bool isSigned, bool isSignAble)
        {
            // enabled lets clicks through only on a signable current day, while interactable below
            // follows only the signed flag.
            if (isSignAble)
            {
                m_BtnSign.enabled = true;
            }
            else
            {
                m_BtnSign.enabled = false;
            }
            
            m_BtnSign.interactable = !isSigned;
            m_ImgSigning.gameObject.SetActive(isSignAble);
            m_ImgCheck.gameObject.SetActive(isSigned);
            m_TxtDays.text = isSigned ? "已签" : isSignAble ? "可签" : $"第{m_Day}天";
        }
    }
}
