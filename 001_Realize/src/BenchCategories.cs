/// <summary>
/// What a bench report measures, in msec per frame. A report has a slot for each number from 0 to
/// BenchTimer.SlotNum - 1; the numbers with no member here are not measured and stay 0.
/// </summary>
public enum BenchCategories {
    // From the bench's Update to the coroutines resumed after the Update phase.
    T0_Update = 0,
    // From there to the end of the frame.
    T1_Coroutine = 1,
    // From the end of the frame to the next Update.
    T2_EndOfFrame = 2,
    // Garbage collector pauses within the frame.
    T3_GC = 3,
    // The whole frame, Update to Update.
    T9_Total = 9,
}
