/*
 * Shows the level-complete screen. On open it plays the finish sound, raises a mask and shows a
 * banner ad. It also builds one target entry per ball type from saved level data, reveals the
 * target items one by one while the stars animate, and shows the OK button after a delay. Pressing
 * OK hides the ad and closes the panel, then either opens a red-pack panel or shows an
 * interstitial and broadcasts the level-finish event.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Ixberex;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class LevelFinishPanel : AbstractAnimPanel
	{
		[SerializeField]
		private Button m_BtnOk;

		[SerializeField]
		private List<TargetItem> m_LstTarItem;

		[SerializeField]
		private List<StarAnimation> m_LstStarAnim;

		[SerializeField]
		private GameObject m_GoLight;

		[SerializeField]
		private AdMixViewView m_AdView;

		private List<LevelTargetInfo> m_LstTarInfo = new List<LevelTargetInfo>();

		private int curLevel;

		protected override void OnUIInit()
		{
			base.OnUIInit();
			// The PlayerPrefs key makes the analytics event fire only once per install. The
			// red-pack branch returns early, so that path sends neither the interstitial nor
			// OnLevelFinish from this handler.
			m_BtnOk.onClick.AddListener(delegate
			{
				HideMixAds();
				CloseSelfPanel();
				if (!PlayerPrefs.HasKey("first_open_level_1_2_finish_autumn"))
				{
					PlayerPrefs.SetInt("first_open_level_1_2_finish_autumn", 1);
					DataAnalysisMgr.S.CustomEvent("mission_complete_ok");
				}
				if (DataClassHandler<GameData>.data.levelData.dailyLevelPassCount <= 50 && CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw)
				{
					UIMgr.S.OpenTopPanel(CreditUI.CreditRedPackPanel);
					return;
				}
				if (AdsMgr.S.GetAdInterface("Inter0").isAdReady)
				{
					AdDisplayer.Builder().SetPlacementID(Define.AD_PLACEMENT_INTER).Show("LevelMaxInter");
				}
				EventSystem.S.Send<EventID>(EventID.OnLevelFinish);
			});
			m_AdView.BindAdInterface("LevelPassMixView");
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			AudioMgr.S.PlaySoundShoot(AudioID.LEVEL_FINISH);
			OpenDependPanel(EngineUI.MaskPanel);
			RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
			RegisterEvent(SDKEventID.OnMixViewViewClicked, OnClick);
			// Negating the anchored y turns a downward offset into a positive distance from the
			// top, so y = -300 gives 300.
			int height = (int)(m_AdView.GetComponent<RectTransform>().anchoredPosition.y * -1f);
			m_AdView.ShowAd(0, height, AdPosition.Top);
			if (args.Length != 0)
			{
				curLevel = (int)args[0];
				m_LstTarInfo.Clear();
				// Types 0 to 4 are cast to BallType, so after an open with arguments the list
				// always holds five entries.
				for (int i = 0; i < 5; i++)
				{
					LevelTargetInfo info = new LevelTargetInfo();
					info.type = i;
					info.count = DataClassHandler<GameData>.data.levelData.GetLevelBallCount((BallType)i);
					m_LstTarInfo.Add(info);
				}
				m_BtnOk.gameObject.SetActive(false);
				m_GoLight.SetActive(false);
				InitLevelTar();
				m_LstStarAnim.ForEach(delegate(StarAnimation item)
				{
					item.StartAnim();
				});
				// The OK button and light stay hidden until the 1.2 delay passes, so the player
				// cannot close the panel before the reveal runs.
				Timer.S.Post2Scale(delegate(int i)
				{
					m_BtnOk.gameObject.SetActive(true);
					m_GoLight.SetActive(true);
				}, 1.2f);
			}
			if (!PlayerPrefs.HasKey("first_open_level_1_finish_autumn"))
			{
				PlayerPrefs.SetInt("first_open_level_1_finish_autumn", 1);
				DataAnalysisMgr.S.CustomEvent("mission_complete_show");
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
			m_LstTarItem.ForEach(delegate(TargetItem item)
			{
				item.gameObject.SetActive(false);
			});
			Timer.S.Post2Scale(delegate(int index)
			{
				AudioMgr.S.PlaySound(AudioID.REACH);
				// The callback runs once per target item every 0.2. Subtracting 1 maps the tick
				// count to a list slot, so tick 1 fills item 0. The bounds check keeps extra
				// ticks, when there are more items than the five entries, from reading past the
				// info list; those ticks only play the sound.
				int itemIndex = index - 1;
				if (itemIndex < m_LstTarInfo.Count)
				{
					m_LstTarItem[itemIndex].Init(itemIndex, (BallType)m_LstTarInfo[itemIndex].type, m_LstTarInfo[itemIndex].count);
					m_LstTarItem[itemIndex].Show(itemIndex);
				}
			}, 0.2f, m_LstTarItem.Count);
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
