/*
 * Each switch reads or writes PlayerPrefs on every access, with no cached copy, and reads as on
 * until first set because the default is 1. PlayBg and PlaySound draw ids from one shared counter,
 * while SetVolume and PlaySoundShoot do nothing.
 */
using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Music and sound switches, kept in PlayerPrefs. There is no audio device, so a play only
    /// hands out an id.
    /// </summary>
    public class AudioMgr : TMonoSingleton<AudioMgr>
    {
        private const string KEY_MUSIC = "audio_music_enable";
        private const string KEY_SOUND = "audio_sound_enable";

        /// <summary>
        /// Pre-incremented on each play, so ids run 1, 2, 3 across both kinds of play; the play
        /// arguments do not affect the id.
        /// </summary>
        private int m_NextId;

        public bool isMusicEnable
        {
            get { return PlayerPrefs.GetInt(KEY_MUSIC, 1) == 1; }
            set { PlayerPrefs.SetInt(KEY_MUSIC, value ? 1 : 0); }
        }

        public bool isSoundEnable
        {
            get { return PlayerPrefs.GetInt(KEY_SOUND, 1) == 1; }
            set { PlayerPrefs.SetInt(KEY_SOUND, value ? 1 : 0); }
        }

        public int PlayBg(string name, bool loop, Action<int> callback, int id)
        {
            return ++m_NextId;
        }

        public void SetVolume(int id, float volume)
        {
        }

        public int PlaySound(string name, bool loop = false, Action<int> callback = null, int id = -1)
        {
            return ++m_NextId;
        }

        public void PlaySoundShoot(string name)
        {
        }
    }
}
