/*
 * Countdown driven by Tick that calls the overridable Create when it runs out, then restarts at
 * the base time jittered by up to 5%. A base of 20 restarts at roughly 19 to 21.
 */
using System;
using Ixberex;

using UnityEngine;
namespace SydaTia.Game
{
	public class TimeCreater
	{

		public TimeCreater(float time)
		{
			Init(time);
		}

		private float m_BaseTime;
		private float m_CalcTimer;

		private bool isInit = false;

		public void Init(float time)
		{
			m_BaseTime = time;
			Reset();
			isInit = true;
			
		}
		public void Tick(float dt)
		{
			if (!isInit)
				return;
			if (m_CalcTimer > 0)
			{
				m_CalcTimer -= dt;
				if (m_CalcTimer <= 0)
				{
					Reset();
					Create();
				}
			}
		}

		public void Reset()
		{
			m_CalcTimer = m_BaseTime + RandomHelper.Range(-m_BaseTime*0.05f,m_BaseTime*0.05f);
		}
		/// <summary>
		/// Takes effect at the next Reset; the running countdown keeps its value.
		/// </summary>
		public void ResetCreateTime(float time)
		{
			m_BaseTime = time;
		}
		/// <summary>
		/// Cuts the countdown to 0.1 so Create fires within the next few ticks.
		/// </summary>
		public void Alloe()
		{
			m_CalcTimer = 0.1f;
		}

		public virtual void Create()
		{

		}


	}

}
