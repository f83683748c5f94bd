/*
 * Loads sound effect clips from Resources by name into a cache and plays them on one AudioSource,
 * made on first use and kept across scene loads, so each new Play replaces whatever was playing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Realize.Sound
{
    /// <summary>
    /// Sound effects by name (Resources/Sound/&lt;name&gt;): loaded once and kept, played on one shared source.
    /// </summary>
    public static class SoundAssetManager
    {
        const string SoundPath = "Sound/";
        static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
        static AudioSource source;

        public static void Load(string name, Action<AudioClip> callback)
        {
            AudioClip clip;
            // A cached null, from a missing resource or a destroyed clip, is loaded again on the
            // next call.
            if (!clips.TryGetValue(name, out clip) || clip == null)
            {
                clips[name] = clip = Resources.Load<AudioClip>(SoundPath + name);
            }
            if (callback != null) callback(clip);
        }

        public static void Play(string name, bool loop)
        {
            // Load calls back before it returns, so Play finishes at once.
            Load(name, clip =>
            {
                if (source == null)
                {
                    var obj = new GameObject("SoundAssetManager");
                    UnityEngine.Object.DontDestroyOnLoad(obj);
                    source = obj.AddComponent<AudioSource>();
                }
                source.clip = clip;
                source.loop = loop;
                source.Play();
                Debug.Log("SE " + name);
            });
        }
    }
}
