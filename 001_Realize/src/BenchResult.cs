using System.Collections.Generic;

/// <summary>
/// The timers of the finished bench runs, by run title.
/// </summary>
public class BenchResult {
    static BenchResult instance;
    readonly Dictionary<string, BenchTimer> timers = new Dictionary<string, BenchTimer>();

    public static BenchResult Instance {
        get { return instance ?? (instance = new BenchResult()); }
    }

    /// <summary>A run with a title already present replaces the earlier one.</summary>
    public void AddTimerData(string title, BenchTimer timer) {
        timers[title] = timer;
    }

    public Dictionary<string, BenchTimer> GetTimerRawData() {
        return timers;
    }
}
