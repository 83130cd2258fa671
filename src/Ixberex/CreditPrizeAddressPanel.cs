/*
 * Lets the player enter a name, phone number, address and comment for a prize, kept in PlayerPrefs
 * under the CreditDefine keys. Each open reloads all four fields from PlayerPrefs, with an empty
 * string when a key is missing. Confirm writes all four back and closes. Back, whether the button
 * or the device key, closes without saving, so edits made since the last confirm are lost on the
 * next open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditPrizeAddressPanel : AbstractPanel
    {
        [SerializeField] private InputField m_InputName;
        [SerializeField] private InputField m_InputPhoneNum;
        [SerializeField] private InputField m_InputAddr;
        [SerializeField] private InputField m_InputComment;
        [SerializeField] private Button m_BtnConfirm;
        [SerializeField] private Button m_BtnBack;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnConfirm.onClick.AddListener(OnClickConfirm);
            m_BtnBack.onClick.AddListener(OnClickBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);

            //------- 参数注入
            m_InputName.text = PlayerPrefs.GetString(CreditDefine.ACT_PRIZEINFO_NAME, "");
            m_InputPhoneNum.text = PlayerPrefs.GetString(CreditDefine.ACT_PRIZEINFO_PHONE, "");
            m_InputAddr.text = PlayerPrefs.GetString(CreditDefine.ACT_PRIZEINFO_ADDR, "");
            m_InputComment.text = PlayerPrefs.GetString(CreditDefine.ACT_PRIZEINFO_COMMENT, "");
        }

        protected override void OnClose()
        {
            base.OnClose();

        }

        //------------------ 事件 --------------
        private void OnClickConfirm()
        {
            // Each field is saved as typed, empty text included, so confirming with a cleared
            // field overwrites the earlier value.
            PlayerPrefs.SetString(CreditDefine.ACT_PRIZEINFO_NAME, m_InputName.text);
            PlayerPrefs.SetString(CreditDefine.ACT_PRIZEINFO_PHONE, m_InputPhoneNum.text);
            PlayerPrefs.SetString(CreditDefine.ACT_PRIZEINFO_ADDR, m_InputAddr.text);
            PlayerPrefs.SetString(CreditDefine.ACT_PRIZEINFO_COMMENT, m_InputComment.text);
            CloseSelfPanel();
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }
        
        /// <summary>
        /// The device back key behaves like the back button. PROCESS_AND_BLOCK marks the key as
        /// handled by this panel.
        /// </summary>
        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickBack();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}
