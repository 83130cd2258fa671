/*
 * Displays one level target: the ball sprite at native size and the remaining count. Once the
 * count reaches zero or below, it shows a finish marker and hides the count instead. Hide clears
 * all three visuals and resets finish.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class LevelTargetItem : MonoBehaviour
	{
		[SerializeField]
		private Image m_ImgTar;

		[SerializeField]
		private Text m_TxtTar;

		[SerializeField]
		private GameObject m_GoFinish;

		public bool finish;

		public BallType ballType;

		public void Init(BallType type, int count)
		{
			ballType = type;
			m_ImgTar.gameObject.SetActive(true);
			m_TxtTar.gameObject.SetActive(true);
			m_ImgTar.sprite = SpriteControl.S.GetBallSprite(ballType);
			m_ImgTar.SetNativeSize();
			// A count of 0 or less sets finish and swaps the number for the marker.
			if (count <= 0)
			{
				m_TxtTar.gameObject.SetActive(false);
				m_GoFinish.SetActive(true);
				finish = true;
			}
			else
			{
				finish = false;
				m_GoFinish.SetActive(false);
				m_TxtTar.text = count.ToString();
			}
		}

		public void Hide()
		{
			finish = false;
			m_ImgTar.gameObject.SetActive(false);
			m_TxtTar.gameObject.SetActive(false);
			m_GoFinish.SetActive(false);
		}
	}
}
