/*
 * Coordinates the credit feature from a MonoBehaviour singleton: table and UI panel registration,
 * WeChat login callbacks, sharing, push notifications and start-up of the other credit managers.
 * InitInfo subscribes the WeChat login handlers. Init starts the sub-managers and registers event
 * handlers before asking the server for user info. That reply leads through OnUserInfoFetched to
 * mission and withdraw requests, the entry panel and the share text. Local credit data is saved
 * when focus changes and on quit.
 */
using UnityEngine;
using SydaTia.Game;

namespace Ixberex
{

	//与credit互动管理及定制
	public class CreditMgr : TMonoSingleton<CreditMgr>
	{
		#region 初始化
	

		CreditLocalInfoMgr m_LocalInfo;
		CreditJPInfoMgr m_JpInfo;

		public override void OnSingletonInit()
		{
		}

		public void InitInfo()
		{
			m_LocalInfo = new CreditLocalInfoMgr();
			m_JpInfo = new CreditJPInfoMgr();

			{
				WeShareMgr.S.Init();
				// The three subscriptions made here are removed again in OnApplicationQuit.
				WeShareMgr.OnLoginSuccess += OnWechatLoginSuccess;
				WeShareMgr.OnLoginCancle += OnWechatLoginCancel;
				WeShareMgr.OnLoginFailed += OnWechatLoginFailed;
			}
		}

        public void Init(string wechatId = null)
        {
			// A positive result from CheckIsNewDay resets the daily parameters before any of the
			// managers below are started.
			if(CustomExtensions.CheckIsNewDay(CreditDefine.SIGN_DAY_KEY) > 0)
			{
				DataClassHandler<CreditLocalData>.data.ResetDailyParams();
			}

			CreditServerMgr.S.Init();

			CreditTickMgr.S.Init();

			CreditTaskMgr.S.Init();

            CreditWheelMgr.S.Init();

			// Only Init is called on the remote-config manager here; its EarlyInit, which
			// registers the WeChat login and privacy handlers, is not called from this method.
			CreditRemoteConfMgr.S.Init();

			Log.i("CreditMgr inited");

			// Handlers are registered before InitUserInfo, so a user-info event raised during or
			// after that request reaches OnUserInfoFetched.
			EventSystem.S.Register(CreditEventID.OnCreditTaskRewardGet, OnCreditTaskRewardGet);
			EventSystem.S.Register(CreditEventID.OnCreditUserInfoFetched, OnUserInfoFetched);
			EventSystem.S.Register(CreditEventID.OnWechatShareFetch, OnWechatShareFetched);

			CreditServerMgr.S.InitUserInfo(wechatId);
            // The sign check is triggered last, after the daily reset above has had its chance to
            // run.
            EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckSign);
		}

        /// <summary>
        /// On user info it refreshes mission and withdraw info, then rebuilds the invite share text
        /// with the current invite code.
        /// </summary>
        private void OnUserInfoFetched(int key, params object[] args)
        {
            CreditServerMgr.S.GetMissionInfo();
            CreditServerMgr.S.GetWithdrawInfos();
            ShowEntryUI();

            //设置分享邀请文案
            CreditMgr.S.SetShareSlogan(
                TDCreditLanguageTable.GetFormat("InviteTitle", DataClassHandler<CreditLocalData>.data.inviteCode), 
                TDCreditLanguageTable.GetFormat("InviteDesc", DataClassHandler<CreditLocalData>.data.inviteCode), 
                CreditHttpConfig.shareLink);
        }

        private void OnWechatShareFetched(int key, params object[] args)
        {
        }
        #endregion

        #region 界面配置

        public void RegisterPanels()
        {
            // AB mode is switched off only for the login panel. The common and extra panels are
            // both registered while it is on, so moving a registration across these calls changes
            // the mode it is registered under.
            UIDataTable.SetABMode(false);
            RegisterCreditsPanel_NoAB();

            UIDataTable.SetABMode(true);
            RegisterCreditsPanel_Common();

            RegisterCreditsPanel_Extra();
        }
        #endregion

        #region Table

        public TDTableMetaData[] CombineMetaData(TDTableMetaData[] origin)
		{
			// Credit tables are appended after the caller's tables: with 5 origin entries the
			// result has 17, with the twelve credit entries at indexes 5 to 16.
			var metaNew = new TDTableMetaData[]
			{
                TDCreditAchievementTable.metaData,
                TDCreditConstTable.metaData,
                TDCreditWheelTable.metaData,
                TDCreditWithdrawTable.metaData,
                TDCreditTaskTable.metaData,
                TDCreditSignTable.metaData,
                TDCreditJackpotItemTable.metaData,
                TDCreditDrawRuleTable.metaData,
                TDCreditJPTaskTable.metaData,
                TDCreditPrizeTable.metaData,
                TDCreditLanguageTable.GetLanguageMetaData(), //这个table比较特殊，直接统筹处理
                TDCreditNotificatorTable.metaData
			};

			TDTableMetaData[] arr = new TDTableMetaData[origin.Length + metaNew.Length];

			origin.CopyTo(arr, 0);
			metaNew.CopyTo(arr, origin.Length);

			return arr;
		}

        public void OnTableLoaded()
		{
			// Meant to run once the tables added by CombineMetaData are loaded; constants are set
			// up first, then the server-id dictionaries.
			TDCreditConstTable.InitConst();
			TDCreditAchievementTable.InitAchievementServerDict();
			TDCreditTaskTable.InitTaskServerDict();
			TDCreditSignTable.InitServerDict();
			TDCreditJPTaskTable.InitServerDict();
			TDCreditJackpotItemTable.InitServerDict();
		}
        #endregion

        public void ShowEntryUI()
		{
			UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditTopEntryPanel);
		}

		/// <summary>
		/// Share text used by DoShare. It stays empty until SetShareSlogan runs, which
		/// OnUserInfoFetched does with the invite code.
		/// </summary>
		string m_ShareTitle = "";
		string m_ShareDesc = "";
		string m_ShareUrl = "";

        public void SetShareSlogan(string title, string desc, string url)
        {
            m_ShareTitle = title;
            m_ShareDesc = desc;
            m_ShareUrl = url;
        }

		public void DoShare()
		{
			SocialMgr.S.ShareTextWithURL(m_ShareTitle, m_ShareDesc, m_ShareUrl);
			// The share bonus is applied right after the share call, without checking its outcome.
			DataClassHandler<CreditLocalData>.data.DoShareBonus();
		}

		public void AddCreditsToken(BigInteger count)
		{
			DataClassHandler<CreditLocalData>.data.AddPtCount(count);
		}

		private void OnCreditTaskRewardGet(int key, params object[] args)
		{
			// Only the first argument is used, converted with ToString.
			if (args != null && args.Length > 0)
			{
				string id = args[0].ToString();
				// Ids containing the jackpot mission marker are submitted as they are; any other
				// id goes through GetStagedMissionId first.
				if(!id.Contains(CreditDefine.MISSION_JACKPOT))
				{
					id = CreditUtils.GetStagedMissionId(id);
				}

				CreditServerMgr.S.MissionSubmit(id);

				//提交正式成就广告点击
				DataAnalysisMgr.S.CustomEvent("OrderTime", id);
			}
		}

		/// <summary>
		/// Registered while AB mode is off; see RegisterPanels.
		/// </summary>
		void RegisterCreditsPanel_NoAB()
		{
            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditLoginPanel, null, "CreditLoginPanel/CreditLoginPanel", true, 0);
        }

        void RegisterCreditsPanel_Common()
        {
            //抽奖入口
            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditDrawPanel, null, "CreditPanels_Common/CreditDrawPanel/CreditDrawPanel", true, 0);
			//破壳成功弹窗
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditBreakEggPanel, null, "CreditPanels_Common/CreditBreakEggPanel/CreditBreakEggPanel", true, 0);

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditServerConnectPanel, null, "CreditPanels_Common/CreditServerConnectPanel/CreditServerConnectPanel", true, 0);

			//分享面板，目前推广好友用到
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditInvitationPanel, null, "CreditPanels_Common/CreditInvitationPanel/CreditInvitationPanel", true, 0);

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditGetInvitationPanel, null, "CreditPanels_Common/CreditGetInvitationPanel/CreditGetInvitationPanel", true, 0);

            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditPopPrizePanel, null, "CreditPanels_Common/CreditPopPrizePanel/CreditPopPrizePanel", true, 0);//领取金额弹窗

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditCommonPopPanel, null, "CreditPanels_Common/CreditCommonPopPanel/CreditCommonPopPanel", true, 0);//提示弹窗

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditMixAdDisplayPanel, null, "CreditPanels_Common/CreditMixAdDisplayPanel/CreditMixAdDisplayPanel", true, 0);//混合展示广告面板

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditJackpotPanel, null, "CreditPanels_Common/CreditJackpotPanel/CreditJackpotPanel", true, 0);


			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditJackpotPopPanel, null, "CreditPanels_Common/CreditJackpotPopPanel/CreditJackpotPopPanel", true, 0);

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditPrizeAddressPanel, null, "CreditPanels_Common/CreditPrizeAddressPanel/CreditPrizeAddressPanel", true, 0);

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditWithdrawPanel, null, "CreditPanels_Common/CreditWithdrawPanel/CreditWithdrawPanel", true, 0);
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditWithdrawConfirmPanel, null, "CreditPanels_Common/CreditWithdrawConfirmPanel/CreditWithdrawConfirmPanel", true, 0);
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditPopRecordPanel, null, "CreditPanels_Common/CreditPopRecordPanel/CreditPopRecordPanel", true, 0);//记录弹窗

			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditWithdrawCommitPanel, null, "CreditPanels_Common/CreditWithdrawConfirmPanel/CreditWithdrawCommitPanel", true, 0);

			UIDataTable.AddPanelData<CreditUI>(CreditUI.LittleCashCommitPanel, null, "CreditPanels_Common/CreditWithdrawConfirmPanel/LittleCashCommitPanel", true, 0);

			UIDataTable.AddPanelData<CreditUI>(CreditUI.LittleCashPanel, null, "CreditPanels_Common/CreditWithdrawConfirmPanel/LittleCashPanel", true, 0);


			//主界面
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditTaskPanel, null, "CreditPanels_Common/CreditTaskPanel/CreditTaskPanel", true, 0);
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditSignPanel, null, "CreditPanels_Common/CreditTaskPanel/CreditSignPanel", true, 0);

			//隐私协议
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditPrivacyPanel, null, "CreditPanels_Common/CreditPrivacyPanel/CreditPrivacyPanel", true, 0);
			//取消账号
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditLogoutPanel, null, "CreditPanels_Common/CreditLogoutPanel/CreditLogoutPanel", true, 0);
			//排行榜                                                                                                  
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditRankPanel, null, "CreditPanels_Common/CreditRankPanel/CreditRankPanel", true, 0);

			//转盘
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditWheelPanel, null, "CreditWheelPanel/CreditWheelPanel", true, 0);
			//主界面红包
			UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditRedPackPanel, null, "CreditPanels/CreditRedPackPanel/CreditRedPackPanel", true, 0);
            //红包打开
            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditGetRedPackPanel, null, "CreditPanels/CreditGetRedPackPanel/CreditGetRedPackPanel", true, 0);

            //redpack 检测pop
            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditRedPackPopPanel, null, "CreditPanels/CreditRedPackPanel/CreditRedPackPopPanel", true, 0);
            // ShowEntryUI opens this panel.
            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditTopEntryPanel, null, "CreditPanels_Common/CreditTopEntryPanel/CreditTopEntryPanel", true, 0);
            UIDataTable.AddPanelData<CreditUI>(CreditUI.CreditMainPanel, null, "CreditPanels_Common/CreditMainPanel/CreditMainPanel", true, 0);
        }

		void RegisterCreditsPanel_Extra()
		{
			UIDataTable.AddPanelData<CreditUI>(CreditUI.MyInfoPanel, null, "CreditPanel_Extra/CreditMyInfoPanel/MyInfoPanel", true, 0);
			UIDataTable.AddPanelData<CreditUI>(CreditUI.GetPropertyPanel, null, "CreditPanel_Extra/CreditGetPropertyPanel/GetPropertyPanel", true, 0);
			UIDataTable.AddPanelData<CreditUI>(CreditUI.GuidePropertyPanel, null, "CreditPanel_Extra/CreditGetPropertyPanel/GuidePropertyPanel", true, 0);
		}

		#region test

		/// <summary>
		/// Unity calls this both on gaining and on losing focus, so local credit data is saved in
		/// either case.
		/// </summary>
		void OnApplicationFocus(bool focusStatus)
        {
			DataClassHandler<CreditLocalData>.Save();
		}

		void OnApplicationQuit()
        {
			DataClassHandler<CreditLocalData>.Save();

			// Unsubscribes the handlers added in InitInfo.
			WeShareMgr.OnLoginSuccess -= OnWechatLoginSuccess;
			WeShareMgr.OnLoginCancle -= OnWechatLoginCancel;
			WeShareMgr.OnLoginFailed -= OnWechatLoginFailed;
		}

		void OnWechatLoginSuccess(string tmpCode)
        {
			Log.e(">>>>>>wechat login code received");
			// The login event is broadcast on every success, but binding WeChat to the account
			// happens only when a user id is already stored.
			EventSystem.S.Send<CreditEventID>(CreditEventID.OnCreditUserWechatLogined, tmpCode);

			if (!string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
			{
				CreditServerMgr.S.BindUserWechat(CreditHttpConfig.wxAppid, tmpCode);
			}
		}

		void OnWechatLoginFailed(string info)
		{
			FloatMessage.S.ShowMsg("微信登录失败，请重试");
		}

		void OnWechatLoginCancel(string info)
		{
			FloatMessage.S.ShowMsg("您已取消微信登录");
		}
        #endregion

        #region 推送提醒
        /// <summary>
        /// A null array leaves existing notifications untouched. Any other array, even an empty
        /// one, clears them first and then schedules one random message per hour value, so hours 9
        /// and 20 give two notifications.
        /// </summary>
        public void RegisterNotificate(params int[] hours)
        {
            if (hours != null)
            {
                NotificationMgr.S.CleanNotification();
                for (int i = 0; i < hours.Length; i++)
                {
                    SendRandomNotification(hours[i]);
                }
            }
        }

        void SendRandomNotification(int hour)
        {
            // Exceptions are logged, not rethrown, so one failing entry does not stop
            // RegisterNotificate from scheduling the remaining hours.
            try
            {
                // A null entry from the table schedules nothing for this hour.
                var data = TDCreditNotificatorTable.GetRandomData();
                if (data != null)
                {
                    NotificationMgr.S.SendNotification(
                    TDCreditLanguageTable.Get(data.title),
                    TDCreditLanguageTable.Get(data.msg),
                    hour, true, 
				    24 * 60
                    );
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
        #endregion

        void Test()
		{
		}
	}

}
