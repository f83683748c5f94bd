using System.Collections;
using AssetBundles;
using HeroSetting;
using UnityEngine;

/// <summary>
/// Background music and voices, each on its own AudioSource of one object that lives across scenes.
/// </summary>
public static class SoundManager
{
    static AudioSource bgm;
    static AudioSource voice;

    static AudioSource Source(ref AudioSource source, string name)
    {
        if (source == null)
        {
            var go = new GameObject("SoundManager." + name);
            Object.DontDestroyOnLoad(go);
            source = go.AddComponent<AudioSource>();
            source.playOnAwake = false;
        }
        return source;
    }

    public static AudioSource BgmSource { get { return Source(ref bgm, "Bgm"); } }
    public static AudioSource VoiceSource { get { return Source(ref voice, "Voice"); } }

    /// <summary>Starts loading a music clip by asset name (ABLoader is set up); PlayBgm plays it once loaded.</summary>
    public static ABOperationLoadAsset LoadBgm(string name)
    {
        return ABLoader.instance.LoadAsset(name);
    }

    public static void PlayBgm(ABOperationLoadAsset operation)
    {
        var clip = operation.GetAsset<AudioClip>();
        if (clip == null) return;
        var source = BgmSource;
        source.clip = clip;
        source.loop = true;
        source.Play();
    }

    /// <summary>Plays one of the type's voices (loading its clip first when needed) and waits until it has played.</summary>
    public static IEnumerator PlayVoice(VoiceTypeData data)
    {
        if (data == null || data.voices.Count == 0) yield break;
        var v = data.voices[Random.Range(0, data.voices.Count)];
        if (v.clip == null && !string.IsNullOrEmpty(v.name))
        {
            yield return ABLoader.Init();
            v.abOperate = ABLoader.instance.LoadAsset(v.name);
            yield return v.abOperate;
            v.clip = v.abOperate.GetAsset<AudioClip>();
        }
        if (v.clip == null) yield break;
        var source = VoiceSource;
        source.Stop();
        source.clip = v.clip;
        source.Play();
        yield return new WaitWhile(() => source != null && source.isPlaying);
    }

    public static void StopVoice()
    {
        if (voice != null) voice.Stop();
    }
}
