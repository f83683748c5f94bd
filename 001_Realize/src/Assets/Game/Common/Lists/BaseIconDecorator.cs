/*
 * Decorates a BaseIcon: UpdateDecoration asks overridable hooks for a background and an extension
 * parent, then hands each to its matching sibling hook, all of which do nothing or assert until
 * subclassed. CreateStanderd instantiates a prefab under a root.
 */
#define NO_DEBUG_LOG

namespace Assets.Game.Common.Lists
{
    using UnityEngine;

	public class BaseIconDecorator : MonoBehaviour
	{
        public BaseIconDecorator()
        {
        }

        public void UpdateDecoration(BaseIcon icon, object data)
        {
            SetSiblingBackground(DecoratBackground(icon, data));
            SetSiblingExtension(DecoratExtension(icon, data));
        }

        protected virtual Transform DecoratBackground(BaseIcon icon, object data)
        {
            return icon.BackgroundRoot;
        }

        protected virtual Transform DecoratExtension(BaseIcon icon, object data)
        {
            // The base extension hook fails its assertion, so subclasses must override it; if
            // asserts are off it still returns ExtensionRoot.
            Debug.Assert(false, "継承してください");
            return icon.ExtensionRoot;
        }

        protected virtual void SetSiblingBackground(Transform parent)
        {
        }

        protected virtual void SetSiblingExtension(Transform parent)
        {
        }

        protected GameObject Create(GameObject prefab, Transform root)
        {
            return CreateStanderd(prefab, root);
        }

        public static GameObject CreateStanderd(GameObject prefab, Transform root)
        {
            var it = GameObject.Instantiate(prefab);
            it.name = prefab.name;
            it.transform.SetParent(root);
            var rect = it.GetComponent<RectTransform>();
            // Zeroing sizeDelta sizes the element by its anchors alone; prefabs without a
            // RectTransform skip this.
            if( rect != null ) rect.sizeDelta = Vector2.zero;
            // Position and scale are reset after SetParent, which keeps world position by default.
            it.transform.localPosition = Vector3.zero;
            it.transform.localScale = Vector3.one;
            return it;
        }
    }
}
