/*
 * Full-panel transition that slides a top and a bottom image 500 units, holds them, slides them
 * back and fades them out. It then runs an optional callback and closes itself.
 */
using DG.Tweening;
using Ixberex;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class CrossStagePanel : AbstractPanel
	{
		[SerializeField] Transform m_TranTop;
		[SerializeField] Transform m_TranBot;

		Sequence m_SeqTop;
		Sequence m_SeqBot;

		private float topY;
		private float botY;

		protected override void OnUIInit()
		{
			base.OnUIInit();

			// Rest positions are stored once, so each open can reset the images even if an earlier
			// run was cut short.
			topY = m_TranTop.localPosition.y;
			botY = m_TranBot.localPosition.y;
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			Action OnComplete = null;
			if (args.Length > 0)
				OnComplete = (Action)args[0];
			m_TranBot.SetLocalY(botY);
			m_TranTop.SetLocalY(topY);

			if (m_SeqBot != null)
			{
				m_SeqBot.Kill();
				m_SeqBot = null;
			}
			if (m_SeqTop != null)
			{
				m_SeqTop.Kill();
				m_SeqTop = null;
			}

			m_SeqBot = PlayAnim(botY, 500, false, 1, m_TranBot);
			m_SeqTop = PlayAnim(topY, 500, true, 1, m_TranTop).OnComplete(() =>
			{
				if (OnComplete != null)
					OnComplete();
				CloseSelfPanel();
			});
		}

		protected override void OnClose()
		{
			base.OnClose();
		}

		private Sequence PlayAnim(float start, float moveY, bool top, float time, Transform tran)
		{
			tran.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			// With time 1: the move runs 0–0.3 s, holds until 0.7 s and returns by 1.0 s. The
			// appended fade then runs 1.0–1.2 s.
			return DOTween.Sequence().Append(tran.DOLocalMoveY(top ? start - moveY : start + moveY, 0.3f * time)).Insert(0.7f * time,
				tran.DOLocalMoveY(start, 0.3f * time)).Append(tran.GetComponent<Image>().DOFade(0, 0.2f));
		}
	}
}
