using TaurusXAdSdk;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// A slot for a native (mix view) ad. Clicking the ad sends SDKEventID.OnMixViewViewClicked.
    /// </summary>
    public class AdMixViewView : MonoBehaviour
    {
        [SerializeField]
        private Button m_BtnAd;

        string m_MixViewName = "";

        private void Awake()
        {
            m_BtnAd.onClick.AddListener(OnClickAd);
            m_BtnAd.gameObject.SetActive(false);
        }

        public void BindAdInterface(string mixViewName)
        {
            m_MixViewName = mixViewName;
        }

        // How often and how many seconds apart a failed load is retried; loads never fail here.
        public void SetRetryParams(int count, int interval)
        {
        }

        public void ShowAd(int x, int y, AdPosition position)
        {
            TaurusXAds.ShowMixView(m_MixViewName, x, y, position);
            m_BtnAd.gameObject.SetActive(true);
        }

        public void HideAd()
        {
            TaurusXAds.HideMixView(m_MixViewName);
            m_BtnAd.gameObject.SetActive(false);
        }

        private void OnClickAd()
        {
            EventSystem.S.Send(SDKEventID.OnMixViewViewClicked);
        }
    }
}
