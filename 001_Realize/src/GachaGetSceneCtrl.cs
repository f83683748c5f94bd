using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using UnityEngine;

/// <summary>
/// The draw presentation: turns the last draw's results into the capture's item sets, plays the capture, and keeps
/// what its timeline events read (the star now falling, the highest rarity, the sound effects).
/// </summary>
public class GachaGetSceneCtrl : SingletonMonoBehaviour<GachaGetSceneCtrl>
{
    [Serializable]
    public class CutSceneObject
    {
        /// <summary>Parent of the drawn hero's model in the get cut scene.</summary>
        public GameObject model;
    }

    public GachaCaptureController capture;
    public CutSceneObject getCutSceneHeroObject;
    [SerializeField] USSEData seData = null;
    [SerializeField] AudioSource seSource = null;
    /// <summary>The star observer's animator; its "State" follows the timeline.</summary>
    [SerializeField] Animator observerAnimator = null;

    public GachaResultData gachaResultData = new GachaResultData();
    public GachaSet[] gachaSets = new GachaSet[0];
    public List<USSEData.USSE> SEs = new List<USSEData.USSE>();
    /// <summary>Index of the star now falling: the count of items already revealed in the last cut.</summary>
    public int starNum;
    public int maxRare;

    void Start()
    {
        SEs = seData.gachaSEs.ToList();
        StartCoroutine(LoadSEs());
    }

    IEnumerator LoadSEs()
    {
        yield return ABLoader.Init();
        foreach (var se in SEs)
        {
            if (se.gachaSE != null || string.IsNullOrEmpty(se.gachaSEName) || !ABLoader.instance.Exist(se.gachaSEName)) continue;
            var op = ABLoader.instance.LoadAsset(se.gachaSEName);
            yield return op;
            se.gachaSE = op.GetAsset<AudioClip>();
        }
    }

    public void RefreshData()
    {
        gachaSets = gachaResultData.dataList.Select(d => new GachaSet
        {
            name = d.name,
            rareId = d.rareId ?? 0,
            isNew = d.isAcquired,
        }).ToArray();
        maxRare = gachaSets.Length == 0 ? 0 : gachaSets.Max(s => s.rareId);
        starNum = 0;
    }

    /// <summary>Plays the capture of the current sets until its last cut ends.</summary>
    public IEnumerator Play()
    {
        capture.gameObject.SetActive(true);
        capture.gachaSets = gachaSets;
        capture.start = true;
        yield return new WaitUntil(() => capture.isEnd);
    }

    void Update()
    {
        if (capture == null || !capture.isPlaying || capture.cutObjs.Length == 0 || capture.cutNo != capture.cutObjs.Length - 1) return;
        var animator = capture.cutObjs[capture.cutNo].animator;
        if (animator == null) return;
        var info = animator.GetCurrentAnimatorStateInfo(0);
        float t = info.normalizedTime / info.length;
        starNum = Mathf.Max(0, Mathf.Min(capture.cut3SkipTime.Count(stop => stop <= t), gachaSets.Length - 1));
    }

    public void GachaSEPlay(AudioClip clip)
    {
        seSource.clip = clip;
        seSource.Play();
    }

    public void StarOfTheObserverAnimateState(int state)
    {
        observerAnimator.SetInteger("State", state);
    }
}
