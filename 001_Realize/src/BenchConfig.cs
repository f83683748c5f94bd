using System;
using UnityEngine;

/// <summary>
/// One bench configuration; its measure setting carries a BenchMeasureSettingsData.
/// </summary>
[Serializable]
public class BenchConfig {
    public Setting measureSetting = new Setting();

    [Serializable]
    public class Setting {
        public ScriptableObject data;
    }
}
