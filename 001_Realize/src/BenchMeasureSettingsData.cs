using UnityEngine;

/// <summary>
/// How a bench run places its objects and how long it measures.
/// </summary>
public class BenchMeasureSettingsData : ScriptableObject {
    // Corners of the grid rectangle; the objects stand at the lower y of the two.
    public Vector3 topLeft = new Vector3(-10f, 0f, 10f);
    public Vector3 bottomRight = new Vector3(10f, 0f, -10f);
    public int zRowNum = 5;
    public int xColNum = 5;
    // Frames averaged into one report, reports taken per run, and leading reports left out of the sheet.
    public int measureFrameNum = 30;
    public int measureCount = 5;
    public int skipMeasureNum = 1;
}
