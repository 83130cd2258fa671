/*
 * Shows the history popup over the mask panel and closes it when the back button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    //-------------- 弹出历史记录
    public class CreditPopRecordPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnBack;
        
        protected override void OnUIInit()
        {
            m_BtnBack.onClick.AddListener(OnClickBack);
        }
        
        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }
        
    }
}
