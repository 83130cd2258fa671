/*
 * Shows the level's targets before play. It takes the level number and a list of target infos as
 * open arguments and fills one TargetItem per info. It also raises a mask and shows a banner ad on
 * every level except level 1. OK records a one-time analytics event, hides the ad and closes the
 * panel, which also closes the mask.
 */
using System;
using System.Collections.Generic;
using Ixberex;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class LevelTargetPanel : AbstractAnimPanel
	{
		[SerializeField]
		private Button m_BtnOk;

		[SerializeField]
		private List<TargetItem> m_LstTarItem;

		private List<LevelTargetInfo> m_LstTarInfo;

		[SerializeField]
		private AdMixViewView m_AdView;

		private int curLevel;

		protected override void OnUIInit()
		{
			base.OnUIInit();
			m_BtnOk.onClick.AddListener(delegate
			{
				if (!PlayerPrefs.HasKey("first_open_level_1_2_autumn"))
				{
					PlayerPrefs.SetInt("first_open_level_1_2_autumn", 1);
					DataAnalysisMgr.S.CustomEvent("mission_ok");
				}
				HideMixAds();
				CloseSelfPanel();
			});
			m_AdView.BindAdInterface("LevelMixView");
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			OpenDependPanel(EngineUI.MaskPanel);
			RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
			RegisterEvent(SDKEventID.OnMixViewViewClicked, OnClick);
			// Both arguments are needed. With fewer, curLevel and m_LstTarInfo keep their values
			// from the last open, and curLevel is 0 on the first open.
			if (args.Length > 1)
			{
				curLevel = (int)args[0];
				m_LstTarInfo = (List<LevelTargetInfo>)args[1];
				InitLevelTar();
			}
			if (curLevel != 1)
			{
				// The offset is the anchored y negated, so y = -150 gives a top offset of 150.
				int height = (int)(m_AdView.GetComponent<RectTransform>().anchoredPosition.y * -1f);
				m_AdView.ShowAd(0, height, AdPosition.Top);
			}
			if (!PlayerPrefs.HasKey("first_open_level_1_autumn"))
			{
				PlayerPrefs.SetInt("first_open_level_1_autumn", 1);
				DataAnalysisMgr.S.CustomEvent("mission_show");
			}
		}

		protected override void OnClose()
		{
			base.OnClose();
			CloseDependPanel(EngineUI.MaskPanel);
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();
		}

		private void InitLevelTar()
		{
			// Items past the end of the info list are deactivated, so five items and three infos
			// show only slots 0 to 2.
			for (int i = 0; i < m_LstTarItem.Count; i++)
			{
				if (i < m_LstTarInfo.Count)
				{
					m_LstTarItem[i].gameObject.SetActive(true);
					m_LstTarItem[i].Init(i, (BallType)m_LstTarInfo[i].type, m_LstTarInfo[i].count);
				}
				else
				{
					m_LstTarItem[i].gameObject.SetActive(false);
				}
			}
		}

		private void OnClick(int key, params object[] param)
		{
			HideMixAds();
		}

		private void OnOfflineBack(int key, params object[] args)
		{
			HideMixAds();
		}

		private void HideMixAds()
		{
			if (m_AdView != null)
			{
				m_AdView.HideAd();
			}
		}
	}
}
