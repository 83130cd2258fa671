/*
 * A coin prize that pops up at a bound world position. Show scales it in and then sets it bobbing.
 * A click submits the reward mission once and hides the prize, and m_Clicked blocks further
 * submits until the next Show.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditPopPrizeItemBase : WorldUIBindPos
    {
        [SerializeField] private Button m_BtnCoin;

        [SerializeField] private Text m_TxtGas;

        private bool m_Clicked;
        private int m_Reward;

        private bool m_IsShowing;

        private void Awake()
        {
            // Starts at zero scale, which keeps it invisible until Show.
            transform.localScale = Vector3.zero;
        }

        private void OnEnable()
        {
            // Added on enable, and all listeners are removed on disable, so the handler is
            // registered once for each enabled period.
            m_BtnCoin.onClick.AddListener(OnClickCoin);
        }

        private void OnDisable()
        {
            m_BtnCoin.onClick.RemoveAllListeners();
        }

        public void Show(int count)
        {
            m_IsShowing = true;
            m_Reward = count;
            m_Clicked = false;
            m_TxtGas.text = $"+{count}";

            transform.localScale = Vector3.zero;
            // Stops any running fade, bob or hide tween so it cannot fight the new scale-in.
            m_TxtGas.DOKill();
            transform.DOKill();

            m_TxtGas.DOFade(1, 0.05f);
            transform.DOScale(Vector3.one, 0.5f)
                .SetEase(Ease.OutBack)
                .OnComplete(() => {
                    // Once scaled in, the prize moves up 10 units and back over 1 s each way,
                    // looping forever until Hide kills it.
                    transform.DOLocalMove(transform.localPosition + Vector3.up * 10, 1).SetLoops(-1, LoopType.Yoyo);
                });
        }

        public void Hide()
        {
            // A second Hide, or a Hide before any Show, does nothing.
            if (!m_IsShowing)
                return;

            m_IsShowing = false;
            transform.DOKill();
            transform.DOScale(Vector3.zero, 0.1f);
        }

        public void OnClickCoin()
        {
            if (m_Clicked)
                return;
            m_Clicked = true;

            // Submits the daily pop-coin mission with the amount given to Show.
            CreditServerMgr.S.MissionSubmit(CreditDefine.MISSION_DAILY_POPCOIN, m_Reward, 0, 1);

            Hide();

            DataAnalysisMgr.S.CustomEvent("PopPrizeClick", gameObject.name);
        }
    }
}
