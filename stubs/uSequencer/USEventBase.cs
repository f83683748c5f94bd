// Stand-in for WellFired uSequencer: USSequencer, USTimelineContainer, USEventBase (with the project's own thisTimeline) and its attributes.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Plays its child events on game time: FireEvent when an event's FireTime is reached, ProcessEvent each frame of its duration, StopEvent on Stop.</summary>
public partial class USSequencer : MonoBehaviour
{
    public delegate void PlaybackDelegate(USSequencer sequencer);
    public PlaybackDelegate PlaybackStarted, PlaybackStopped, PlaybackFinished;
    readonly List<USEventBase> fired = new List<USEventBase>();
    public bool IsPlaying { get; private set; }
    public float RunningTime { get; set; }
    public float Duration { get; set; } = 10f;
    public float PlaybackRate { get; set; } = 1f;
    public void Play() { if (IsPlaying) return; IsPlaying = true; PlaybackStarted?.Invoke(this); }
    public void Pause() => IsPlaying = false;
    public void Stop()
    {
        foreach (var e in fired) if (e) e.StopEvent();
        fired.Clear(); RunningTime = 0; IsPlaying = false;
        PlaybackStopped?.Invoke(this);
    }
    void Update()
    {
        if (!IsPlaying) return;
        RunningTime = Mathf.Min(RunningTime + Time.deltaTime * PlaybackRate, Duration);
        foreach (var e in GetComponentsInChildren<USEventBase>())
        {
            if (e.FireTime > RunningTime) continue;
            bool first = !fired.Contains(e);
            if (first) { fired.Add(e); e.FireEvent(); }
            if (first || RunningTime <= e.FireTime + e.Duration) e.ProcessEvent(RunningTime - e.FireTime);
        }
        if (RunningTime >= Duration) { IsPlaying = false; PlaybackFinished?.Invoke(this); }
    }
}

public partial class USTimelineContainer : MonoBehaviour
{
    public Transform AffectedObject { get; set; }
}

/// <summary>An event on a uSequencer timeline: the sequencer calls FireEvent when it is reached, ProcessEvent while it runs, StopEvent/UndoEvent when stopped or rewound.</summary>
public abstract partial class USEventBase : MonoBehaviour
{
    public float FireTime { get; set; }
    public float Duration { get; set; } = -1;
    public USTimelineContainer thisTimeline => GetComponentInParent<USTimelineContainer>();
    public GameObject AffectedObject
    {
        get { var t = thisTimeline?.AffectedObject; return t != null ? t.gameObject : null; }
    }
    public abstract void FireEvent();
    public abstract void ProcessEvent(float runningTime);
    public virtual void StopEvent() { }
    public virtual void UndoEvent() { }
}

[AttributeUsage(AttributeTargets.Class)] public partial class USequencerEventAttribute : Attribute { public USequencerEventAttribute(string eventPath) { EventPath = eventPath; } public string EventPath { get; } }
[AttributeUsage(AttributeTargets.Class)] public partial class USequencerFriendlyNameAttribute : Attribute { public USequencerFriendlyNameAttribute(string friendlyName) { FriendlyName = friendlyName; } public string FriendlyName { get; } }
[AttributeUsage(AttributeTargets.Class)] public partial class USequencerEventHideDurationAttribute : Attribute { }
