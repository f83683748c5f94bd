using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Game.Common
{
    /// <summary>
    /// Drag area over a model preview: a horizontal drag turns the model about its Y axis.
    /// </summary>
    public class DragRotationHelper : MonoBehaviour, IDragHandler
    {
        /// <summary>Degrees per dragged pixel.</summary>
        [SerializeField]
        private float speed = 0.5f;

        private GameObject target;

        public void SetRotateObject(GameObject obj)
        {
            target = obj;
        }

        /// <summary>Puts the drag area over the model at pos.</summary>
        public void ChangeDragArea(Vector3 pos)
        {
            transform.localPosition = pos;
        }

        public void ResetRotate(Vector3 angle)
        {
            if (target != null) target.transform.localEulerAngles = angle;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (target == null) return;
            var angle = target.transform.localEulerAngles;
            angle.y -= eventData.delta.x * speed;
            target.transform.localEulerAngles = angle;
        }
    }
}
