using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Measures each frame of the bench scene into BenchTimer: Update, the coroutines after it, the
/// end of the frame, the garbage collector's pauses and the whole frame.
/// </summary>
public class BenchSceneMain : MonoBehaviour {
    public bool showGUI = true;
    readonly Stopwatch watch = Stopwatch.StartNew();
    double frameStart = -1;
    double mark;
    TimeSpan gcStart;
    // 1: Update ran, 2: the coroutines after it ran, 3: the frame ended.
    int phase;

    public static BenchSceneMain BenchStart() {
        return new GameObject("BenchSceneMain").AddComponent<BenchSceneMain>();
    }

    void Update() {
        double now = watch.Elapsed.TotalMilliseconds;
        TimeSpan gc = GC.GetTotalPauseDuration();
        if (frameStart >= 0) {
            var timer = BenchTimer.Instance;
            if (phase == 3) timer.Add(BenchCategories.T2_EndOfFrame, (float)(now - mark));
            timer.Add(BenchCategories.T3_GC, (float)(gc - gcStart).TotalMilliseconds);
            timer.Add(BenchCategories.T9_Total, (float)(now - frameStart));
            timer.EndFrame();
        }
        frameStart = mark = now;
        gcStart = gc;
        phase = 1;
    }

    IEnumerator Start() {
        var endOfFrame = new WaitForEndOfFrame();
        while (true) {
            yield return null;
            if (phase == 1) Mark(BenchCategories.T0_Update, 2);
            yield return endOfFrame;
            if (phase == 2) Mark(BenchCategories.T1_Coroutine, 3);
        }
    }

    void Mark(BenchCategories ctg, int nextPhase) {
        double now = watch.Elapsed.TotalMilliseconds;
        BenchTimer.Instance.Add(ctg, (float)(now - mark));
        mark = now;
        phase = nextPhase;
    }

    void OnGUI() {
        if (!showGUI) return;
        var list = BenchTimer.Instance.reportList;
        GUI.Label(new Rect(10f, 10f, 512f, 20f), list.Count == 0 ? "measuring" : list[list.Count - 1].ToString());
    }
}
