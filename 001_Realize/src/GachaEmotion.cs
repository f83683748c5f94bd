/*
 * Drives a face by switching eye and mouth models on and off from two float values. When
 * animating, those values come each frame from the selected state's curves over accumulated time.
 * Models are toggled only when a value changes since the last frame. ExecuteInEditMode lets the
 * same logic preview in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GachaEmotion : MonoBehaviour {

    public GameObject[] eyeModels;
    public GameObject[] mouthModels;

    public float eye;
    public float mouth;
    public int animIndex;
    public float animationTime = 0;

    /// <summary>
    /// The -1 starting values differ from the default 0, so the first Update always applies the
    /// model visibility.
    /// </summary>
    float lstEye = -1f;
    float lstMouth = -1f;
    public bool animate = true;

    [System.Serializable]
    public class AnimState {
        public AnimationCurve eyeAnim;
        public AnimationCurve mouthAnim;
    }

    public AnimState[] animStates;
    void OnEnable() {
        animationTime = 0;
    }
    public void SetAnimIndex(int index) {
        animIndex = index;
        // An index past the end clamps to the last state, and the animation time restarts.
        if (animIndex >= animStates.Length) animIndex = animStates.Length - 1;
        animationTime = 0;
    }
    void Update() {
        if (animate) Animate();

        if (eye != lstEye) {
            lstEye = eye;
            for (int i = 0; i < eyeModels.Length; ++i) {
                if (eyeModels[i] == null) continue;

                // Value i + 1 selects model i: eye 1.2 shows model 0, eye 2.5 shows model 1, and
                // eye 0 hides every model.
                if (eye >= i + 0.5f && eye < i + 1.5f) {
                    eyeModels[i].SetActive(true);
                }
                else {
                    eyeModels[i].SetActive(false);
                }
            }
        }
        if (mouth != lstMouth) {
            lstMouth = mouth;
            for (int i = 0; i < mouthModels.Length; ++i) {
                if (mouthModels[i] == null) continue;
                if (mouth >= i + 0.5f && mouth < i + 1.5f) {
                    mouthModels[i].SetActive(true);
                }
                else {
                    mouthModels[i].SetActive(false);
                }
            }
        }
    }
    void Animate() {
        AnimState animState = animStates[animIndex];

        // Time is not wrapped here; how long runs behave is left to the curves' own wrap settings.
        animationTime += Time.deltaTime;

        eye = animState.eyeAnim.Evaluate(animationTime);
        mouth = animState.mouthAnim.Evaluate(animationTime);
    }
}
