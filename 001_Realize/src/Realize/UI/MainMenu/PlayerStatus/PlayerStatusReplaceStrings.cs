using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.UI.MainMenu.PlayerStatus
{
    /// <summary>
    /// Fills the player status texts: each text's "{key}" marks are replaced with the values of a Param.
    /// </summary>
    public class PlayerStatusReplaceStrings : MonoBehaviour
    {
        // バトル成績のテキスト
        [SerializeField] private Text[] battleRecordTexts = null;
        private string[] templates;

        public class Param
        {
            public readonly Dictionary<string, string> values = new Dictionary<string, string>();
        }

        /// <summary>
        /// The texts as first set keep their marks, so a later Param replaces them anew.
        /// </summary>
        public void SetupBattleRecord(Param param)
        {
            if (templates == null) {
                templates = new string[battleRecordTexts.Length];
                for (int i = 0; i < battleRecordTexts.Length; i++) templates[i] = battleRecordTexts[i].text;
            }
            for (int i = 0; i < battleRecordTexts.Length; i++) {
                string s = templates[i];
                foreach (var v in param.values) s = s.Replace("{" + v.Key + "}", v.Value);
                battleRecordTexts[i].text = s;
            }
        }
    }
}
