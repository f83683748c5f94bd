/*
 * Collects per-frame category timings into sums, and EndFrame turns each full window of frames
 * into one averaged Report; ClearInstance drops the singleton so the next Instance starts with an
 * empty reportList.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sums the msec of each category over measureFrameNum frames and adds their per-frame average
/// to reportList as one report.
/// </summary>
public class BenchTimer {
    public const int SlotNum = 11;
    static BenchTimer instance;

    public bool dumpLog = true;
    public readonly List<Report> reportList = new List<Report>();
    readonly float[] sums = new float[SlotNum];
    int measureFrameNum = 30;
    int frameCount;

    public static BenchTimer Instance {
        get { return instance ?? (instance = new BenchTimer()); }
    }

    public static void ClearInstance() {
        instance = null;
    }

    public void SetMeasureFrameNum(int num) {
        // A window of at least one frame, so EndFrame never divides by zero.
        measureFrameNum = Mathf.Max(1, num);
    }

    public void Add(BenchCategories ctg, float msec) {
        sums[(int)ctg] += msec;
    }

    public void EndFrame() {
        // Divides by frameCount, not measureFrameNum: 30 frames whose T9_Total sums to 500 ms
        // report 16.67; if the window was shrunk mid-count, the larger actual count is used.
        if (++frameCount < measureFrameNum) return;
        var rpt = new Report();
        for (int i = 0; i < SlotNum; i++) {
            rpt.msecValues[(BenchCategories)i] = sums[i] / frameCount;
            sums[i] = 0f;
        }
        frameCount = 0;
        reportList.Add(rpt);
        if (dumpLog) Debug.Log("BenchTimer report " + reportList.Count + ": " + rpt);
    }

    public class Report {
        public readonly Dictionary<BenchCategories, float> msecValues = new Dictionary<BenchCategories, float>();

        public override string ToString() {
            return string.Join(" ", msecValues.Select(p => p.Key + " " + p.Value.ToString("f2")));
        }
    }
}
