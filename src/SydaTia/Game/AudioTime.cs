/*
 * Accumulates time from the shoot audio manager's tick and opens a gate once 0.1 seconds have
 * built up after Reset; a new instance starts with the gate open.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class AudioTime
	{
		float m_StartTime;
		bool m_StartCount;

		public AudioTime()
		{
			m_StartCount = true;
			m_StartTime = 0.1f;
			TMonoSingleton<ShootAudioMgr>.S.actionTick += Update;
		}

		void Update(float tick)
		{
			if(m_StartCount)
				m_StartTime += tick;
		}
		
		public bool CheckAvaiable()
		{
			return m_StartTime >= 0.1f;
		}

		public void Reset()
		{
			m_StartTime = 0f;
		}
	}
}
