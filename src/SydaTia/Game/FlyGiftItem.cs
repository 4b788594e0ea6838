/*
 * Flies a tappable gift in from off-screen right, loops it along a closed 3D path and counts down
 * from 20 on its label. A tap or the end of the countdown slides it back out and recycles it to
 * the object pool.
 */
using DG.Tweening;
using UnityEngine;
using Ixberex;
using TMPro;

namespace SydaTia.Game
{
	public class FlyGiftItem : MonoBehaviour
	{
		[SerializeField] private TextMeshPro m_TxtTime;

		/// <summary>
		/// The first point equals the show position, so the looping path starts where the entry
		/// move ends.
		/// </summary>
		private Vector3[] m_PathVec = new Vector3[] { new Vector3(6.53f, 3.66f, 2.83f),
			new Vector3(2.13f, 5f, 4f),
			new Vector3(-2.28f, 2.5f, 1.5f),
			new Vector3(-6.53f, 3.66f, 2.83f),
			new Vector3(-2.28f, 5f, 4f),
			new Vector3(2.13f, 2.5f, 1.5f) };
		private Vector3 m_InitShowPos;
		private Vector3 m_InitHidePos;
		private int m_TimerInt;

		// Use this for initialization
		public void InitPos()
		{
			m_InitShowPos = new Vector3(6.53f, 3.66f, 2.83f);
			m_InitHidePos = m_InitShowPos + new Vector3(3, 0f, 0f);
			transform.position = m_InitHidePos;

			transform.DOMove(m_InitShowPos, 2f).OnComplete(() =>
			{
				// SetOptions(true) closes the path and -1 loops it forever, so only the DOKill in
				// Hide stops it.
				transform.DOPath(m_PathVec, 15f, PathType.CatmullRom, PathMode.Full3D, 10).SetOptions(true, AxisConstraint.None).SetLoops(-1);
			});

			m_TxtTime.text = DateFormatHelper.FormatMaxUnitTimeOutTwo(20);
			m_TimerInt = TMonoSingleton<Timer>.S.Post2Scale((count) =>
			{
				m_TxtTime.text = DateFormatHelper.FormatMaxUnitTimeOutTwo(20 - count);
				if (count >= 20)
				{
					Hide();
				}
			}, 1, 20);
		}

		public void ClickBtn()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MorePlanePanel);
			Hide();
		}

		public void Hide()
		{
			TMonoSingleton<Timer>.S.Cancel(m_TimerInt);
			transform.DOKill();
			transform.DOMove(m_InitHidePos, 1f).OnComplete(() =>
			{
				TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
			});
			TSingleton<TimerControllMgr>.S.IsShowFlyGift = false;
		}
	}
}
