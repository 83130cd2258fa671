using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class StarAnimation : MonoBehaviour
	{
		public Vector2 TarPos;

		public float scale;

		private Sequence m_Seq;
		private int m_Timer;

		/// <summary>
		/// Resetting the transform, killing every tween and cancelling a pending start first keeps
		/// restarts from stacking. The looping shake is only stopped by the DOKill on the next start.
		/// </summary>
		public void StartAnim()
		{
			transform.localPosition = Vector2.zero;
			transform.localScale = Vector3.zero;
			transform.DOKill(false);
			if (m_Seq != null)
			{
				m_Seq.Kill(false);
				m_Seq = null;
			}
			Timer.S.Cancel(m_Timer);
			m_Timer = Timer.S.Post2Scale(delegate(int i)
			{
				m_Seq = PlayStarAnim().OnComplete(delegate
				{
					transform.DOShakeScale(0.3f, 0.1f, 2, 90f).SetLoops(-1);
				});
			}, 0.5f);
		}

		private Sequence PlayStarAnim()
		{
			return DOTween.Sequence().Append(transform.DOLocalMove(TarPos, 0.2f, false)).Join(transform.DOScale(Vector3.one * scale, 0.2f));
		}
	}
}
