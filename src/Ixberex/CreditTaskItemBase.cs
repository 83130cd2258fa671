/*
 * Renders one task row from a CreditTaskRecorder and passes finish-button clicks to it. The
 * three-argument UpdateItem stores the recorder, and the two-argument one redraws with the stored
 * recorder. Both reach SetItemInfo, which picks the completed or in-progress layout and colors the
 * progress bar.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditTaskItemBase : MonoBehaviour
    {
        [SerializeField]
        private Button m_BtnBg;
        [SerializeField]
        private Text m_TxtPt;
        [SerializeField]
        private Text m_TxtTitle;
        [SerializeField]
        private Text m_TxtDesc;
        [SerializeField]
        private Button m_BtnUnfinish;
        [SerializeField]
        private Button m_BtnFinish;
        [SerializeField]
        private Text m_TxtBtnFinish;
        [SerializeField]
        private Text m_TxtProgress;
        [SerializeField]
        private Image m_ImgProgressFill;

        private CreditTaskRecorder m_Recorder;
        
        public void UpdateItem(AbstractPanel panel,CreditTaskRecorder recorder,int index)
        {
            m_Recorder = recorder;
            SetItemInfo(panel,recorder,index);
        }

        public void UpdateItem(AbstractPanel panel,int index)
        {
            // A redraw does nothing until a recorder has been stored by the other overload.
            if (m_Recorder == null)
            {
                return;
            }
            SetItemInfo(panel,m_Recorder,index);
        }

        private void SetItemInfo(AbstractPanel panel, CreditTaskRecorder recorder,int index)
        {
            m_TxtPt.text = recorder.GetPtNum().ToString();
            m_TxtTitle.text = TDCreditLanguageTable.GetFormat(recorder.GetTitle(), recorder.goal);
            m_TxtDesc.text = recorder.GetPtNum().ToString();
            if (recorder.completed)
            {
                // A completed task shows either a claim label or an already-claimed label; once
                // rewarded, the finish button and background stop reacting.
                m_TxtBtnFinish.text = recorder.rewarded ? "已领取" : "领取";
                m_ImgProgressFill.fillAmount = 1f;
                m_TxtProgress.text = $"{recorder.goal}/{recorder.goal}";
                m_BtnFinish.interactable = !recorder.rewarded;
                m_BtnFinish.gameObject.SetActive(true);
                m_BtnUnfinish.gameObject.SetActive(false);
                m_BtnBg.interactable = !recorder.rewarded;
            }
            else
            {
                m_TxtBtnFinish.text = "未完成";
                // Multiplying by 1f forces float division: current 3 of goal 10 fills 0.3, and a
                // current above the goal clamps to 1.
                m_ImgProgressFill.fillAmount = Mathf.Clamp01(recorder.current * 1f / recorder.goal);
                m_TxtProgress.text = $"{recorder.current}/{recorder.goal}";
                m_BtnUnfinish.gameObject.SetActive(true);
                m_BtnFinish.gameObject.SetActive(false);
                m_BtnBg.interactable = true;
            }
            // A full bar takes one color and a partial fill takes the other; completed tasks are
            // always full.
            m_ImgProgressFill.color = m_ImgProgressFill.fillAmount >= 1 ? Helper.String2ColorHex("C475E3") : Helper.String2ColorHex("72C6EF");
        }

        private void OnEnable()
        {
            // Adding the listener on enable and clearing it on disable keeps one handler per
            // click.
            m_BtnFinish.onClick.AddListener(OnClickFinish);
        }

        private void OnDisable()
        {
            m_BtnFinish.onClick.RemoveAllListeners();
        }

        private void OnDestroy()
        {
            m_Recorder = null;
        }

        private void OnClickFinish()
        {
            // Clicks do nothing before a recorder is assigned or after OnDestroy has cleared it.
            if (m_Recorder == null)
            {
                return;
            }
            m_Recorder.RequestReward();
        }
    }
}
