using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The bench menu scene: the runs of one config by title. Each time the scene starts it starts the first run with
/// no result yet; once all have one, it logs each run's frame times and mails the report.
/// </summary>
public class BenchMenu : MonoBehaviour {
    public string title = string.Empty;
    public BenchConfig config = new BenchConfig();
    public Dictionary<string, BenchAssetData> runs = new Dictionary<string, BenchAssetData>();

    void Start() {
        var results = BenchResult.Instance.GetTimerRawData();
        string next = runs.Keys.FirstOrDefault(t => !results.ContainsKey(t));
        if (next != null) {
            BenchTestObjectBuilder.CreateAndStartBench(next, runs[next], (BenchMeasureSettingsData)config.measureSetting.data);
            return;
        }
        foreach (var result in results) {
            var totals = result.Value.reportList.Select(rpt => rpt.msecValues[BenchCategories.T9_Total]);
            Debug.Log("BenchMenu: " + result.Key + " " + new BenchStatistics(totals).ToReport());
        }
        new BenchSpreadSheetReporter().Report(BenchResult.Instance, title, config);
    }
}
