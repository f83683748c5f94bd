using UnityEngine;

namespace Realize.Battle.Controller
{
    /// <summary>
    /// Sprites the battle UI and the lists share: one per element, by element id.
    /// </summary>
    public class BattleUiSetting : ScriptableObject
    {
        [SerializeField]
        private Sprite[] elementSprites;

        /// <summary>null for an id without a sprite.</summary>
        public Sprite GetElementSprite(ushort mElementId)
        {
            return elementSprites != null && mElementId < elementSprites.Length ? elementSprites[mElementId] : null;
        }
    }
}
