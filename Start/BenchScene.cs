using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// What the bench menu scene's data places: the menu with its config and runs. One small run ships: a 5×5 grid of
    /// a blank placeholder object, measured with the default setting (5 reports of 30 frames, the first left out of the sheet).
    /// </summary>
    public static class BenchScene
    {
        public static void BuildMenu()
        {
            var menu = Scenes.Root<BenchMenu>();
            menu.title = "small";
            menu.config.measureSetting.data = ScriptableObject.CreateInstance<BenchMeasureSettingsData>();
            menu.runs["grid 5x5"] = new BenchAssetData { assetName = "BenchCube" };
        }
    }
}
