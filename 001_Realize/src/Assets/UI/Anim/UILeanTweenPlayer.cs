using UnityEngine;

namespace Assets.UI.Anim
{
    /// <summary>
    /// Plays a UI object's tween: shows the object for the tween's time (game time), then Stop hides it.
    /// </summary>
    public class UILeanTweenPlayer : MonoBehaviour
    {
        [SerializeField]
        private float time = 1f;

        private float endTime = -1f;

        public void Play()
        {
            gameObject.SetActive(true);
            endTime = Time.time + time;
        }

        public bool IsTweening()
        {
            return endTime >= 0f && Time.time < endTime;
        }

        public void Stop()
        {
            endTime = -1f;
            gameObject.SetActive(false);
        }
    }
}
