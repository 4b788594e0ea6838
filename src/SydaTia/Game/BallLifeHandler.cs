/*
 * Shows a row of life icons above a ball. Show activates the first count entries of m_ObjLifes,
 * deactivates the rest and pops the handler in from zero scale, while Hide shrinks it either at
 * once or with a 0.3 s ease.
 */
using Ixberex;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace SydaTia.Game
{
	public class BallLifeHandler : WorldUIBindPos
	{
		[SerializeField] List<GameObject> m_ObjLifes;

		private void Awake()
		{
			transform.localScale = Vector3.zero;
		}
		public void Show(int count)
		{
			for (int i = 0; i < m_ObjLifes.Count; i++)
			{
				if (i < count)
				{
					m_ObjLifes[i].SetActive(true);
				}
				else
				{
					m_ObjLifes[i].SetActive(false);
				}
			}
			transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
		}
		public void Hide(bool instance = false)
		{
			if (instance)
			{
				transform.localScale = Vector3.zero;
			}
			else
			{
				transform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InBack);
			}
		}

	}
}
