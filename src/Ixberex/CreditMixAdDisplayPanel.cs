using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Shows one mixed ad in the middle of the screen until it is clicked or closed.
    /// </summary>
    public class CreditMixAdDisplayPanel : AbstractPanel
    {
        [SerializeField] private AdMixViewView m_AdView;
        [SerializeField] private Button m_BtnClose;

        protected override void OnUIInit()
        {
            m_AdView.BindAdInterface("MixAdDisplay");
            m_BtnClose.onClick.AddListener(() =>
            {
                m_AdView.HideAd();
                CloseSelfPanel();
            });
        }

        protected override void OnPanelOpen(params object[] args)
        {
            RegisterEvent(SDKEventID.OnMixViewViewClicked, (key, param) => m_AdView.HideAd());
            m_AdView.ShowAd(0, 0, AdPosition.Center);
        }
    }
}
