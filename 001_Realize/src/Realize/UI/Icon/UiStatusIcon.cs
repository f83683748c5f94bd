/*
 * Maps element, role and style master ids to sprites held in serialized arrays; each getter
 * indexes its own array through ById, which returns null rather than throwing for an id outside
 * the array.
 */
using UnityEngine;

namespace Realize.UI.Icon
{
    /// <summary>
    /// Sprites of element, role and style icons, listed by master id (entry 0 = id 1).
    /// </summary>
    public class UiStatusIcon : MonoBehaviour
    {
        [SerializeField] Sprite[] elementSprites = null;
        [SerializeField] Sprite[] roleBigSprites = null;
        [SerializeField] Sprite[] styleBigSprites = null;

        public Sprite GetElementSprite(int mElementId) { return ById(elementSprites, mElementId); }
        public Sprite GetRoleBigSprite(int mRoleId) { return ById(roleBigSprites, mRoleId); }
        public Sprite GetStyleBigSprite(int mStyleId) { return ById(styleBigSprites, mStyleId); }

        static Sprite ById(Sprite[] sprites, int id)
        {
            // With three sprites, id 1 gives entry 0 and id 3 gives entry 2, while id 0 or id 4
            // gives null.
            return id >= 1 && id <= sprites.Length ? sprites[id - 1] : null;
        }
    }
}
