/*
 * Writes the six weapon stats into their texts. Each stat goes through UpdateText, so a stat whose
 * text is not assigned in this section is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Info
{
    /// <summary>
    /// Status section of WeaponInfo: the six base stats (a missing one shows as 0).
    /// </summary>
    public class WeaponInfoStatus : InfoBaseUtility
    {
        public class Data
        {
            public int? vit;
            public int? itg;
            public int? atk;
            public int? def;
            public int? mat;
            public int? mdf;
        }

        [SerializeField] private Text vitText;
        [SerializeField] private Text itgText;
        [SerializeField] private Text atkText;
        [SerializeField] private Text defText;
        [SerializeField] private Text matText;
        [SerializeField] private Text mdfText;

        public void UpdateWeaponStatus(Data data)
        {
            // A stat the data lacks (null) shows as "0". For example, vit = null gives "0" and vit
            // = 12 gives "12".
            UpdateText(vitText, data.vit.GetValueOrDefault().ToString());
            UpdateText(itgText, data.itg.GetValueOrDefault().ToString());
            UpdateText(atkText, data.atk.GetValueOrDefault().ToString());
            UpdateText(defText, data.def.GetValueOrDefault().ToString());
            UpdateText(matText, data.mat.GetValueOrDefault().ToString());
            UpdateText(mdfText, data.mdf.GetValueOrDefault().ToString());
        }
    }
}
