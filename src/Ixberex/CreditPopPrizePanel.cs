/*
 * Shows a prize popup: an image scales in over 0.2 s, and when that tween finishes every coin item
 * is shown with a staged reward amount and a random position, then the image scales back out after
 * 2.3 s. The coins stay up until the panel closes, which hides them all. Two events drive the
 * rest. A mix-view click triggers the click on one coin, and the get-prop closed event closes the
 * panel.
 */
using DG.Tweening;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditPopPrizePanel : AbstractPanel
    {
        [SerializeField] private Image m_ImgShow;
        [SerializeField] private CreditPopPrizeItemBase[] m_Coins;
        /// <summary>
        /// Used only as a 1-based position: with 5, OnMixViewViewClicked clicks m_Coins[4].
        /// </summary>
        private int m_PopCount = 5;

        protected override void OnUIInit()
        {
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Both handlers are registered on every open through the panel's RegisterEvent.
            RegisterEvent<SDKEventID>(SDKEventID.OnMixViewViewClicked, OnMixViewViewClicked);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditGetPropClosed, OnGetPropClosed);
            // Kills any scale tween still running from an earlier open before resetting the scale
            // to zero, so two tweens never fight over the same transform.
            m_ImgShow.transform.DOKill();
            m_ImgShow.transform.localScale = Vector3.zero;
            m_ImgShow.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
            {
                for (int i = 0; i < m_Coins.Length; i++)
                {
                    // Every coin except the last gets a small random reward. The last one always
                    // gets the fixed base of 150 and its own placement.
                    if (i < m_Coins.Length - 1)
                    {
                        // A random multiple of ten: a draw of 2 gives a base of 20, which
                        // GetStagedRewardAmount then turns into the shown amount.
                        int nDefaultCount = RandomHelper.Range(1, 4) * 10;
                        m_Coins[i].Show(CreditUtils.GetStagedRewardAmount(nDefaultCount));
                        // Keeps the coin's current x and only randomises y, somewhere between -500
                        // and -50.
                        m_Coins[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(m_Coins[i].rectTransform().anchoredPosition.x, RandomHelper.Range(-500f, -50f));
                    }
                    else
                    {
                        m_Coins[i].Show(CreditUtils.GetStagedRewardAmount(150));
                        // The last coin instead gets a random x between -200 and 200 and a fixed y
                        // of -680.
                        m_Coins[i].rectTransform().anchoredPosition = new Vector3(RandomHelper.Range(-200f, 200f), -680);
                    }
                }
                // The delay is counted from the end of the scale-in, so the image is gone about
                // 2.5 s after the tween first started.
                m_ImgShow.transform.DOScale(Vector3.zero, 0.2f).SetDelay(2.3f);
            });
        }

        protected override void OnClose()
        {
            base.OnClose();
            for (int i = 0; i < m_Coins.Length; i++)
            {
                m_Coins[i].Hide();
            }
        }

        private void OnMixViewViewClicked(int key, params object[] args)
        {
            m_Coins[m_PopCount - 1].OnClickCoin();
        }

        private void OnGetPropClosed(int key, params object[] args)
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// Converts a y value from reference-resolution units to screen pixels. On screens taller
        /// than twice their width it first subtracts the panel root's top offset, truncated to an
        /// int. It then multiplies by screen width over reference width, again truncated. For
        /// example, with y 100, width 1080 and reference 720 the factor is 1.5, giving 150.
        /// </summary>
        private float AppropDifferScreenY(float y)
        {
            if (Screen.height * 1f / Screen.width > 2)
            {
                RectTransform trans = UIMgr.S.uiRoot.panelRoot.GetComponent<RectTransform>();
                y -= (int)trans.offsetMax.y;
            }

            CanvasScaler scale = UIMgr.S.uiRoot.rootCanvas.GetComponent<CanvasScaler>();
            float ditH = Screen.width * 1f / scale.referenceResolution.x;
            return (int)(y * ditH);
        }
    }
}
