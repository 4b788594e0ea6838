/*
 * Plays one-shot sounds from a pool of AudioSource components on this object, and the background
 * music on one separate source, with clips fetched by name from ResMgr. Each play gets a new
 * integer handle mapped to its source. When a source is reused or the music is replaced, that
 * source's older handles are dropped, so SetVolume ignores them. The music's mute is recomputed
 * from both switches whenever either changes and on each PlayBg.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Plays sounds and the background music by asset name. PlaySound/PlayBg return a handle for
    /// SetVolume. isSoundEnable is the settings switch (kept in PlayerPrefs): off, nothing plays.
    /// isMusicEnable mutes the background music for a while (not saved).
    /// </summary>
    public class AudioMgr : TMonoSingleton<AudioMgr>
    {
        /// <summary>
        /// A missing key reads as 1, so sound starts out on when nothing has been saved.
        /// </summary>
        private const string SOUND_ENABLE_KEY = "audio_sound_enable";

        private List<AudioSource> m_SoundSources = new List<AudioSource>();
        private Dictionary<int, AudioSource> m_Handles = new Dictionary<int, AudioSource>();
        private AudioSource m_BgSource;
        /// <summary>
        /// Stays -1 until the first PlayBg; PlayBg uses it to know whether an old music handle must
        /// be dropped.
        /// </summary>
        private int m_BgHandle = -1;
        private int m_NextHandle;
        private bool m_IsMusicEnable = true;

        public bool isSoundEnable
        {
            get { return PlayerPrefs.GetInt(SOUND_ENABLE_KEY, 1) == 1; }
            set
            {
                PlayerPrefs.SetInt(SOUND_ENABLE_KEY, value ? 1 : 0);
                // Turning sound off stops the one-shot sounds that are playing; turning it back on
                // does not restart them. The music is not in this pool, so UpdateBgMute mutes it
                // instead of stopping it.
                if (!value)
                {
                    for (int i = 0; i < m_SoundSources.Count; ++i)
                    {
                        m_SoundSources[i].Stop();
                    }
                }
                UpdateBgMute();
            }
        }

        public bool isMusicEnable
        {
            get { return m_IsMusicEnable; }
            set
            {
                m_IsMusicEnable = value;
                UpdateBgMute();
            }
        }

        /// <summary>
        /// Plays a sound once; the handle is -1 when nothing plays (sound off, or no clip).
        /// </summary>
        public int PlaySound(string name)
        {
            if (!isSoundEnable)
            {
                return -1;
            }
            AudioClip clip = TMonoSingleton<ResMgr>.S.GetAsset<AudioClip>(name);
            if (clip == null)
            {
                return -1;
            }
            AudioSource source = GetIdleSource();
            source.clip = clip;
            source.loop = false;
            source.volume = 1f;
            source.Play();
            Log.i("AudioMgr.PlaySound: {0}", name);
            return AddHandle(source);
        }

        /// <summary>
        /// Starts the background music (replacing the one playing).
        /// </summary>
        public int PlayBg(string name, bool loop)
        {
            AudioClip clip = TMonoSingleton<ResMgr>.S.GetAsset<AudioClip>(name);
            if (clip == null)
            {
                return -1;
            }
            if (m_BgSource == null)
            {
                m_BgSource = gameObject.AddComponent<AudioSource>();
            }
            // Drops the previous music handle so a caller still holding it cannot change the new
            // track's volume.
            if (m_BgHandle >= 0)
            {
                m_Handles.Remove(m_BgHandle);
            }
            m_BgSource.Stop();
            m_BgSource.clip = clip;
            m_BgSource.loop = loop;
            m_BgSource.volume = 1f;
            // The mute is applied before Play, so the new track starts silent when either switch
            // is off.
            UpdateBgMute();
            m_BgSource.Play();
            Log.i("AudioMgr.PlayBg: {0}", name);
            m_BgHandle = AddHandle(m_BgSource);
            return m_BgHandle;
        }

        /// <summary>
        /// Sets the volume of what the handle plays; a stale or -1 handle is ignored.
        /// </summary>
        public void SetVolume(int handle, float volume)
        {
            AudioSource source;
            if (m_Handles.TryGetValue(handle, out source) && source != null)
            {
                source.volume = volume;
            }
        }

        private void UpdateBgMute()
        {
            if (m_BgSource != null)
            {
                // The music plays only with both switches on: for example, music on and sound off
                // gives mute = !(true && false) = true.
                m_BgSource.mute = !(m_IsMusicEnable && isSoundEnable);
            }
        }

        private AudioSource GetIdleSource()
        {
            for (int i = 0; i < m_SoundSources.Count; ++i)
            {
                if (!m_SoundSources[i].isPlaying)
                {
                    // A finished source is about to play a new clip, so its old handles are
                    // removed; otherwise they would set the new sound's volume.
                    RemoveHandlesOf(m_SoundSources[i]);
                    return m_SoundSources[i];
                }
            }
            // When no source is idle the pool grows by one component; it never shrinks.
            AudioSource source = gameObject.AddComponent<AudioSource>();
            m_SoundSources.Add(source);
            return source;
        }

        private int AddHandle(AudioSource source)
        {
            // Incrementing first makes the first handle 1, so the -1 failure value never maps to a
            // source.
            ++m_NextHandle;
            m_Handles[m_NextHandle] = source;
            return m_NextHandle;
        }

        private void RemoveHandlesOf(AudioSource source)
        {
            // Keys are collected first because removing entries from a Dictionary while
            // enumerating it throws.
            List<int> stale = new List<int>();
            foreach (KeyValuePair<int, AudioSource> pair in m_Handles)
            {
                if (pair.Value == source)
                {
                    stale.Add(pair.Key);
                }
            }
            for (int i = 0; i < stale.Count; ++i)
            {
                m_Handles.Remove(stale[i]);
            }
        }
    }
}
