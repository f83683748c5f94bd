// Stand-in for WellFired uSequencer: USSequencer, USTimelineContainer, USEventBase (with the project's own thisTimeline) and its attributes.
using System;
using UnityEngine;

public partial class USSequencer : MonoBehaviour
{
    public bool IsPlaying { get; private set; }
    public float RunningTime { get; set; }
    public void Play() => IsPlaying = true;
    public void Stop() { IsPlaying = false; RunningTime = 0; }
    public void Pause() => IsPlaying = false;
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
    public USSequencer Sequence => GetComponentInParent<USSequencer>();
    public USTimelineContainer thisTimeline => GetComponentInParent<USTimelineContainer>();
    public GameObject AffectedObject
    {
        get { var t = thisTimeline?.AffectedObject; return t != null ? t.gameObject : null; }
    }
    public abstract void FireEvent();
    public abstract void ProcessEvent(float runningTime);
    public virtual void StopEvent() { }
    public virtual void UndoEvent() { }
    public virtual void EndEvent() { }
}

[AttributeUsage(AttributeTargets.Class)] public partial class USequencerEventAttribute : Attribute { public USequencerEventAttribute(string eventPath) { EventPath = eventPath; } public string EventPath { get; } }
[AttributeUsage(AttributeTargets.Class)] public partial class USequencerFriendlyNameAttribute : Attribute { public USequencerFriendlyNameAttribute(string friendlyName) { FriendlyName = friendlyName; } public string FriendlyName { get; } }
[AttributeUsage(AttributeTargets.Class)] public partial class USequencerEventHideDurationAttribute : Attribute { }
