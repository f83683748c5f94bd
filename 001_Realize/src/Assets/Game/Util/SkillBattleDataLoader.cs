using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Game.Util
{
    /// <summary>
    /// The battle parameters of a hero's active skills (by slot) or of one weapon skill, read from the text asset
    /// at path: {"skills":[{"id":[11],"cost":[30,28],"cooldown":[12], ...}]}, each value listed by skill level.
    /// </summary>
    public class SkillBattleDataLoader
    {
        public readonly string path;
        /// <summary>The master description (weapon skills), or null.</summary>
        public readonly string description;
        List<Dictionary<string, float[]>> skills = new List<Dictionary<string, float[]>>();

        public SkillBattleDataLoader(string path, string description)
        {
            this.path = path;
            this.description = description;
        }

        public bool isLoaded { get; private set; }

        public IEnumerator Load()
        {
            var request = Resources.LoadAsync<TextAsset>(path);
            yield return request;
            var asset = request.asset as TextAsset;
            if (asset != null && !string.IsNullOrEmpty(asset.text))
            {
                var data = JsonConvert.DeserializeObject<Dictionary<string, List<Dictionary<string, float[]>>>>(asset.text);
                List<Dictionary<string, float[]>> list;
                if (data != null && data.TryGetValue("skills", out list) && list != null) skills = list;
            }
            else
            {
                Debug.LogWarning("No skill battle data " + path);
            }
            isLoaded = true;
        }

        /// <summary>The skill's values at a level (1-based; past the last listed level the last value holds), or null.</summary>
        public Dictionary<string, float> Fields(int slot, int level)
        {
            if (slot < 1 || slot > skills.Count) return null;
            var fields = new Dictionary<string, float>();
            foreach (var f in skills[slot - 1])
            {
                if (f.Value == null || f.Value.Length == 0) continue;
                fields[f.Key] = f.Value[Mathf.Clamp(level - 1, 0, f.Value.Length - 1)];
            }
            return fields;
        }
    }
}
