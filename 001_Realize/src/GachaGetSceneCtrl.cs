using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using AssetImport;
using Assets.UI.Icon;
using HeroSetting;
using JaltaVan;
using UnityEngine;

/// <summary>
/// The draw presentation: turns the last draw's results into the capture's item sets, plays the capture, and keeps
/// what its timeline events read (the star now falling, the highest rarity, the sound effects and observer voices, the
/// drawn heroes' win motions). The last cut plays the timeline (uSequencerCtrl's sequencer).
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
    bool loading;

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
        // The observer's lines (the last three types) are voices, played as USVoicePlay asks.
        foreach (var se in SEs.Where(s => s.type >= USSEData.SEType.ObserverPreyWin && s.gachaVoice == null && ABLoader.instance.Exist(s.gachaSEName + ".wav")))
        {
            se.gachaVoice = new VoiceTypeData { voices = { new VoiceData { name = se.gachaSEName } } };
            yield return new ABVoiceLoader().Load(se.gachaVoice.voices);
        }
    }

    public void RefreshData()
    {
        // The previous draw's models go with it.
        foreach (var set in gachaSets.Where(s => s.gameObj != null)) Destroy(set.gameObj);
        gachaSets = gachaResultData.dataList.Select(d => new GachaSet
        {
            name = d.name,
            rareId = d.rareId ?? 0,
            isNew = d.isAcquired,
        }).ToArray();
        maxRare = gachaSets.Length == 0 ? 0 : gachaSets.Max(s => s.rareId);
        starNum = 0;
        loading = true;
        StartCoroutine(LoadItems(gachaSets));
    }

    /// <summary>Each set's icon and model by the item's master id; the drawn heroes' win motions (their models' stub_win).</summary>
    IEnumerator LoadItems(GachaSet[] sets)
    {
        yield return ABLoader.Init();
        var animDataList = uSequencerCtrl.Instance.animDataList;
        animDataList.Clear();
        for (int i = 0; i < sets.Length; i++)
        {
            var data = gachaResultData.dataList[i];
            sets[i].icon = UIIconController.Instance.GetIcon(data.id);
            var factory = new ExhibitionFactory(false);
            yield return factory.Build(data.id);
            sets[i].gameObj = factory.loadedObject;
            var animator = sets[i].gameObj == null ? null : sets[i].gameObj.GetComponentInChildren<Animator>();
            if (data.type == GachaResultData.ResultData.Type.Hero && animator != null && animator.runtimeAnimatorController is AnimatorOverrideController)
            {
                animDataList.Add(new uSequencerCtrl.AnimData { id = data.id, animName = "stub_win", animClip = ((AnimatorOverrideController)animator.runtimeAnimatorController)["stub_win"] });
            }
        }
        loading = false;
    }

    /// <summary>Plays the capture of the current sets until its last cut ends.</summary>
    public IEnumerator Play()
    {
        yield return new WaitWhile(() => loading);
        capture.gameObject.SetActive(true);
        capture.gachaSets = gachaSets;
        capture.start = true;
        yield return new WaitUntil(() => capture.isEnd || capture.cutNo == capture.cutObjs.Length - 1);
        uSequencerCtrl.Instance.sequencer.Stop();
        uSequencerCtrl.Instance.sequencer.Play();
        yield return new WaitUntil(() => capture.isEnd);
    }

    void Update()
    {
        if (capture == null || !capture.isPlaying || capture.cutObjs.Length == 0 || capture.cutNo != capture.cutObjs.Length - 1) return;
        var animator = capture.cutObjs[capture.cutNo].animator;
        if (animator == null) return;
        var info = animator.GetCurrentAnimatorStateInfo(0);
        float t = info.normalizedTime * info.length;
        starNum = Mathf.Max(0, Mathf.Min(capture.cut3SkipTime.Count(stop => stop <= t), gachaSets.Length - 1));
        // The get cut scene shows the model of the star now falling (its first child is what the get motion plays on).
        var model = gachaSets.Length == 0 ? null : gachaSets[starNum].gameObj;
        if (model != null && model.transform.parent != getCutSceneHeroObject.model.transform)
        {
            model.transform.SetParent(getCutSceneHeroObject.model.transform, false);
            model.transform.SetSiblingIndex(0);
        }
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
