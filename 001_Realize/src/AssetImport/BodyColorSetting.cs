/*
 * A ScriptableObject holding red, green and blue colors for neutral, ally and enemy sides, reached
 * through a lazily loaded static instance.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace AssetImport
{
    public class BodyColorSetting : ScriptableObject
    {
        [Serializable]
        public class Colors
        {
            public Color red = Color.red;
            public Color green = Color.green;
            public Color blue = Color.blue;
        }

        public Colors neutral = new Colors();
        /// <summary>
        /// These attributes let data saved under the old names teamB and teamA load into ally and
        /// enemy.
        /// </summary>
        [FormerlySerializedAs("teamB")]
        public Colors ally = new Colors();
        [FormerlySerializedAs("teamA")]
        public Colors enemy = new Colors();

        private static BodyColorSetting _instance;

        /// <summary>
        /// Loads by the bare name "BodyColorSetting", taken from the path constant. If
        /// Resources.Load finds nothing, _instance stays null and the load is tried again on the
        /// next access.
        /// </summary>
        public static BodyColorSetting instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<BodyColorSetting>(AssetPathUtil.FileNameWithoutExtension(AssetPathDef.globalBodyColorAssetPath));
                }
                return _instance;
            }
        }
    }
}
