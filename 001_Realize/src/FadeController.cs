/*
 * Fades a full-screen CanvasGroup between clear and opaque over a fixed time, and shows or hides a
 * loading image, on an object kept across scene loads. FadeOut and FadeIn are coroutines that wait
 * on the shared Fade step.
 */
using System.Collections;
using Assets.UI.MoveScene;
using UnityEngine;

/// <summary>
/// The screen fade around scene changes and the loading image.
/// </summary>
public class FadeController : SingletonMonoBehaviour<FadeController>
{
    const float FadeTime = 0.3f;

    [SerializeField]
    private CanvasGroup fadeGroup = null;
    [SerializeField]
    private GameObject loadingImg = null;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    public void SetLoadingImg(bool show)
    {
        loadingImg.SetActive(show);
    }

    public IEnumerator FadeOut(FADE_TYPE type)
    {
        yield return Fade(1f);
    }

    public IEnumerator FadeIn(FADE_TYPE type)
    {
        yield return Fade(0f);
    }

    IEnumerator Fade(float to)
    {
        // The fade starts from the current alpha, so a fade begun halfway carries on from there.
        float from = fadeGroup.alpha;
        // The fade blocks touches until it has cleared.
        fadeGroup.blocksRaycasts = true;
        for (float t = 0f; t < FadeTime; t += Time.deltaTime)
        {
            fadeGroup.alpha = Mathf.Lerp(from, to, t / FadeTime);
            yield return null;
        }
        // The loop stops before t reaches FadeTime, so the exact target is set here.
        fadeGroup.alpha = to;
        // After fading in to 0, touches pass through again; after fading out they stay blocked.
        fadeGroup.blocksRaycasts = to > 0f;
    }
}
