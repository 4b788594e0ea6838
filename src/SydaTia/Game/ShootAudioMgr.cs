/*
 * Limits shoot sounds: a sound plays only when its name's timer and the firing plane's timer both
 * allow it, and while the count of playing sounds is 12 or less. Each played sound creates a
 * ShootTimeAudioCheck. That check counts frame time from Update through actionTick and lowers
 * SoundCount once the clip's length has passed.
 */
using Ixberex;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace SydaTia.Game
{
	public class ShootAudioMgr : TMonoSingleton<ShootAudioMgr>
	{
		/// <summary>
		/// Called with Time.deltaTime every frame; each live ShootTimeAudioCheck subscribes here.
		/// </summary>
		public Action<float> actionTick;
		private int m_SoundCount = 0;

		private Dictionary<string, AudioTime> m_DicAudioName = new Dictionary<string, AudioTime>();
		private Dictionary<int, AudioTime> m_DicPlaneId = new Dictionary<int, AudioTime>();
		private Dictionary<string, float> m_AudioLength = new Dictionary<string, float>();

		public int SoundCount
		{
			get { return m_SoundCount; }
			set { m_SoundCount = value; }
		}

		public override void OnSingletonInit()
		{
			base.OnSingletonInit();
		}

		private void Update()
		{
			if (actionTick != null)
				actionTick(Time.deltaTime);
		}

		public void PlayShootSound(int planeId, string audioName)
		{
			// Clip lengths are cached before the cap check, so each clip name is loaded at most
			// once, even when a sound is skipped.
			if (!m_AudioLength.ContainsKey(audioName))
			{
				var clip = TMonoSingleton<GameplayMgr>.S.ResLoader.LoadSync(audioName) as AudioClip;
				m_AudioLength.Add(audioName, clip.length);
			}

			// A sound still plays when the count is 12, so up to 13 can be counted at once.
			if (m_SoundCount > 12) { return; }

			if (!m_DicAudioName.ContainsKey(audioName))
			{
				m_DicAudioName.Add(audioName, new AudioTime());
			}

			if (!m_DicPlaneId.ContainsKey(planeId))
			{
				m_DicPlaneId.Add(planeId, new AudioTime());
			}
			
			if (m_DicAudioName[audioName].CheckAvaiable() && m_DicPlaneId[planeId].CheckAvaiable())
			{
				m_SoundCount++;
				TMonoSingleton<AudioMgr>.S.PlaySound(audioName);
				// The instance is kept alive by its actionTick subscription until the clip length
				// has passed.
				new ShootTimeAudioCheck(m_AudioLength[audioName]);
				m_DicAudioName[audioName].Reset();
				m_DicPlaneId[planeId].Reset();
			}
		}
	}

	public class ShootTimeAudioCheck
	{
		private float m_Time;
		private bool m_IsStart;
		private float m_CurrentTime;

		public ShootTimeAudioCheck(float time)
		{
			m_CurrentTime = 0.0f;
			m_Time = time;
			TMonoSingleton<ShootAudioMgr>.S.actionTick += ActionTick;
			m_IsStart = true;
		}

		private void ActionTick(float time)
		{
			if (m_IsStart)
			{
				m_CurrentTime += time;
				if (m_CurrentTime >= m_Time)
				{
					m_IsStart = false;
					// Unsubscribing frees the instance and the count decrement frees a slot for
					// the next shoot sound.
					TMonoSingleton<ShootAudioMgr>.S.actionTick -= ActionTick;
					TMonoSingleton<ShootAudioMgr>.S.SoundCount--;
				}
			}
		}
	}

}
