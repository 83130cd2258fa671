/*
 * Shows a splash ad with a visible countdown. The panel closes itself when the countdown ends or
 * the close button is pressed, then calls the Action passed as the first open argument once.
 */
using System;
using Ixberex;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class SplashPanel : AbstractPanel
	{
		[SerializeField]
		private Button m_BtnClose;

		[SerializeField]
		private Text m_TxtClose;

		[SerializeField]
		private AdMixViewView m_AdView;

		private Action m_Listener;

		/// <summary>
		/// -1 means no countdown timer is pending; a positive value is the timer id to cancel.
		/// </summary>
		private int m_CloseTimer = -1;

		private int m_CloseDuration = 3;

		protected override void OnUIInit()
		{
			base.OnUIInit();
			m_BtnClose.onClick.AddListener(OnClickClose);
			m_AdView.BindAdInterface("SplashMixView");
			m_AdView.SetRetryParams(1, 2);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			if (args != null && args.Length > 0)
			{
				m_Listener = args[0] as Action;
			}
			int offsetY = Mathf.Abs((int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y);
			m_AdView.ShowAd(0, offsetY, AdPosition.Center);
			// Cancels a timer left from an earlier open so two countdowns never run at once.
			if (m_CloseTimer > 0)
			{
				Timer.S.Cancel(m_CloseTimer);
				m_CloseTimer = -1;
			}
			m_CloseTimer = Timer.S.Post2Really(OnCloseTick, 1f, m_CloseDuration);
			m_TxtClose.text = m_CloseDuration.ToString();
		}

		protected override void OnClose()
		{
			base.OnClose();
			m_AdView.HideAd();
			if (m_CloseTimer > 0)
			{
				Timer.S.Cancel(m_CloseTimer);
				m_CloseTimer = -1;
			}
		}

		private void OnCloseTick(int count)
		{
			// With a duration of 3, counts 1 and 2 show 2 and 1, and count 3 reaches 0 and closes
			// the panel.
			int remaining = Mathf.Max(0, m_CloseDuration - count);
			if (remaining <= 0)
			{
				m_TxtClose.text = "0";
				Timer.S.Cancel(m_CloseTimer);
				m_CloseTimer = -1;
				OnClickClose();
			}
			else
			{
				m_TxtClose.text = remaining.ToString();
			}
		}

		private void OnClickClose()
		{
			CloseSelfPanel();
			// The listener is cleared after its call, so a second close does not run it again.
			if (m_Listener != null)
			{
				m_Listener();
				m_Listener = null;
			}
		}
	}
}
