/*
 * Shows one target ball with its count. It slides into a slot from an offset, then counts the text
 * up before settling on the real count. Init must run before Show.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class TargetItem : MonoBehaviour
	{
		[SerializeField]
		private Image m_ImgTar;

		[SerializeField]
		private Text m_TxtTar;

		private Vector3 m_InitPos;

		private int m_Count;

		public void Init(int index, BallType type, int count)
		{
			// Slots are 100 apart and centred on 0: index 0 sits at -200 and index 4 at 200.
			m_InitPos = new Vector3(index * 100 - 200, 0f, 0f);
			m_ImgTar.sprite = SpriteControl.S.GetBallSprite(type);
			m_ImgTar.SetNativeSize();
			m_Count = count;
			m_TxtTar.text = m_Count.ToString();
		}

		public void Show(int index)
		{
			m_TxtTar.text = "";
			gameObject.SetActive(true);
			transform.localPosition = new Vector3(m_InitPos.x - 50f, m_InitPos.y + 80f, 0f);
			transform.DOKill(false);
			transform.DOLocalMove(m_InitPos, 0.1f, false).OnComplete(delegate
			{
				Timer.S.Post2Scale(delegate(int i)
				{
					// The counter runs index + 6 times, so later slots count longer, and only the
					// final tick writes the stored count.
					if (i < index + 6)
					{
						m_TxtTar.text = i.ToString();
					}
					else
					{
						m_TxtTar.text = m_Count.ToString();
					}
				}, 0.02f, index + 6);
			});
		}
	}
}
