/*
 * Holds pending reward holders until a rewarded ad succeeds, then shows each holder's panel once
 * and drops the holder. Separately, when the un-double state is set, it decides whether to show an
 * interstitial based on a call counter and remote-config values, and blocks further shows during a
 * cooldown timer after each show.
 */
using SydaTia.Game;

namespace Ixberex {
	public class GetPropertyMgr : TSingleton<GetPropertyMgr> {
		private int m_MaxPopCount;
		private bool m_UnDouble = false;

		private IGetPropertyHolder m_Holder;
		private IGetPropertyHolderOfDouble m_HolderDouble;

		private int m_ShowFullTimer = -1;
		private bool m_CanShowFull = true;
		private int m_FullscreenAdCounter;
		private int m_InterAdCounter;

		public void Init() {
            // The daily pop limit is read from the constant table each time Init runs.
            m_MaxPopCount = TDCreditConstTable.GetKeyInt(CreditDefine.DAILY_POP_COUNT);

			m_CanShowFull = true;
		}

		public void SetHolder(IGetPropertyHolder holder) {
			m_Holder = holder;
		}

		public void SetHolderDouble(IGetPropertyHolderOfDouble holder) {
			m_HolderDouble = holder;
		}

		public void OnPropertyAdFinishSuccess(bool isClick) {
			// The holder is cleared after showing, so a repeated success callback does nothing.
			if (m_Holder != null) {
				m_Holder.ShowPropertyPanel();
				m_Holder = null;
			}
		}

		public void OnDoublePropertyAdFinishSuccess(bool isClick) {
			if (m_HolderDouble != null) {
				m_HolderDouble.ShowPropertyPanel();
				m_HolderDouble = null;
			}
		}

		public void SetUnDoubleState(bool state) {
			m_UnDouble = state;
		}
		
		public void ShowFullscreenViewAd()
		{
            if (m_UnDouble && m_CanShowFull)
			{
				bool isShow = false;
                // Example: duration 3 and start 1 allow a show when the counter is 1, 4, 7 and so
                // on, and only if the Inter0 ad is ready.
                if (CreditRemoteConfMgr.S.interHandler.ctrUpDuration > 0 &&
                    m_InterAdCounter % CreditRemoteConfMgr.S.interHandler.ctrUpDuration == CreditRemoteConfMgr.S.interHandler.ctrUpStart &&
                    AdsMgr.S.GetAdInterface("Inter0").isAdReady)
                {
                    AdDisplayer.Builder()
                        .SetForceShow(true)
                        .SetPlacementID(Define.AD_PLACEMENT_INTER)
                        .Show("GetPropInter");
                    isShow = true;
                }
				
				// The counter advances on every eligible call, whether or not an ad was shown.
				m_InterAdCounter++;
				if (isShow)
				{
					// 成功后重新计时
					CleanShowFullTimer();
					// While the cooldown from the remote full-ad config runs, m_CanShowFull stays
					// false.
					m_ShowFullTimer = Timer.S.Post2Scale(OnShowFullTimerTick, CreditRemoteConfMgr.S.fullAdHandler.adCD);
					m_CanShowFull = false;
				}
			}
		}
		
		void OnShowFullTimerTick(int count)
		{
			// The cooldown has ended, so the next eligible call may show an ad again.
			m_CanShowFull = true;
			CleanShowFullTimer();
		}
		
		void CleanShowFullTimer()
		{
			// A handle above zero is treated as a live timer that needs cancelling.
			if (m_ShowFullTimer > 0)
			{
				Timer.S.Cancel(m_ShowFullTimer);
			}
		}
	}
}
