/*
 * Turns drag and pinch input into camera motion: drag events set an angular velocity, and Update
 * applies that velocity to the camera's rotation each frame, clamps it around a base angle and
 * damps it. Two-finger pinches change a scale value that is clamped and written to the camera's
 * field of view. SetEnable gates only the pinch path; drag rotation runs while it is off.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Game.Guild
{
	public class GuildCameraDrag : MonoBehaviour, IBeginDragHandler, IDragHandler
	{
		[SerializeField]
		private Camera dragCamera = null;
		private Vector3 defaultPos2 = new Vector3(0, 5.0f, 15.0f);
		private Vector3 defaultAngle = new Vector3(20.0f, -1.52f, 0);
		private Vector3 defaultAngle2 = new Vector3(20.0f, 180.0f, 0);
		private float defaultFieldOfView = 50;

		/// <summary>
		/// Half-widths in degrees of the allowed rotation range around defaultAngle: pitch stays
		/// within 5 to 35 and yaw within -16.52 to 13.48.
		/// </summary>
		private float maxRadY = 15f;
		private float maxRadX = 15f;
		private Vector2 velocity = Vector2.zero;

		[SerializeField]
		private float defaultScale;
		[SerializeField]
		private float minScale;
		[SerializeField]
		private float maxScale;

		public float scale { get; private set; }

		private bool isPinch = false;
		private float maxDistance = 0;

		private bool isChangeable = true;


		void Start()
		{
			scale = defaultScale;
			UpdateScaling();
		}

		void Update()
		{
			if (dragCamera == null)
			{
				return;
			}

			//モバイルコントロール
			MobileControl();

			if (velocity != Vector2.zero)
			{
				Vector3 angle = dragCamera.transform.localEulerAngles;
				angle.x += velocity.x;
				angle.y -= velocity.y;
				// localEulerAngles comes back in 0 to 360, so yaw above 180 is moved to the
				// negative side before clamping around -1.52; 358 becomes -2 and stays in range
				// instead of being clamped to 13.48.
				if (angle.y > 180)
				{
					angle.y -= 360;
				}
				angle.x = Mathf.Clamp(angle.x, defaultAngle.x - maxRadX, defaultAngle.x + maxRadX);
				angle.y = Mathf.Clamp(angle.y, defaultAngle.y - maxRadY, defaultAngle.y + maxRadY);
				dragCamera.transform.localEulerAngles = angle;

				// Speed drops by 20% per frame, so a drag speed of 1 falls to 0.8, then 0.64, and
				// is zeroed after 21 frames once it reaches 0.01 or less.
				float newVelocity = velocity.magnitude * 0.8f;
				if (newVelocity <= 0.01f)
				{
					velocity = Vector2.zero;
				}
				else
				{
					velocity = velocity.normalized * newVelocity;
				}
			}
		}

		//モバイルコントロール
		void MobileControl()
		{
			if (!isChangeable)
			{
				return;
			}
			if (Input.touchCount == 2)
			{
				Touch t1 = Input.GetTouch(0);
				Touch t2 = Input.GetTouch(1);

				// The second finger touching down only records the start distance; the scale
				// changes on later frames.
				if (t2.phase == TouchPhase.Began)
				{
					isPinch = true;
					float distance = Vector2.Distance(t1.position, t2.position);
					maxDistance = distance;
				}
				else
				{

					float distance = Vector2.Distance(t1.position, t2.position);
					//PinIn,Out Distance
					scale -= (defaultScale - (maxDistance / distance * defaultScale)) / 2.0f;
					SetNewScale(scale);

					// The current distance becomes the base for the next frame, so each frame
					// applies only that frame's change.
					maxDistance = distance;
					UpdateScaling();
				}
			}
			else
			{
				isPinch = false;
			}
		}

		//スケールの変更
		private void SetNewScale(float newScale)
		{
			scale = Mathf.Clamp(newScale, minScale, maxScale);
		}

		//スケールの更新
		private void UpdateScaling()
		{
			dragCamera.fieldOfView = scale;
		}

		/// <summary>
		/// カメラを初期化
		/// </summary>
		public void ResetCamera()
		{
			// Field of view and scale can get different values here until the next pinch writes
			// scale to the camera. Rotation is left as it is and only the inertia stops.
			dragCamera.fieldOfView = defaultFieldOfView;
			scale = defaultScale;
			velocity = Vector2.zero;
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			velocity = Vector2.zero;
		}

		public void OnDrag(PointerEventData eventData)
		{
			// Vertical drag changes pitch and horizontal drag changes yaw. Each event replaces the
			// velocity instead of adding to it, so a 50-pixel delta gives 0.5 degrees per frame.
			velocity.x = eventData.delta.y / 100;
			velocity.y = eventData.delta.x / 100;
		}

		public void SetEnable(bool enabled)
		{
			isChangeable = enabled;
		}
	}
}
