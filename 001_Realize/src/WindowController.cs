using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Opens and closes a popup window with a short scale animation and calls back when each ends.
/// </summary>
public class WindowController : MonoBehaviour
{
    const float AnimTime = 0.2f;

    public Action EndOpenWindowCallBack;
    public Action EndCloseWindowCallBack;

    Action<object> openCallBack;
    object openArg;
    bool openOnce;
    Action closeCallBack;
    bool closeOnce;

    /// <summary>cb(arg) runs when the window has opened; once = only the next time.</summary>
    public void SetOpenWindowCallBack(Action<object> cb, object arg, bool once)
    {
        openCallBack = cb;
        openArg = arg;
        openOnce = once;
    }

    /// <summary>cb runs when the window has closed; once = only the next time.</summary>
    public void SetCloseWindowCallBack(Action cb, bool once)
    {
        closeCallBack = cb;
        closeOnce = once;
    }

    public void StartOpenWindow()
    {
        gameObject.SetActive(true);
        StartCoroutine(Scale(0f, 1f, () =>
        {
            var cb = openCallBack;
            if (openOnce) openCallBack = null;
            if (cb != null) cb(openArg);
            if (EndOpenWindowCallBack != null) EndOpenWindowCallBack();
        }));
    }

    public void StartCloseWindow()
    {
        StartCoroutine(Scale(1f, 0f, () =>
        {
            var cb = closeCallBack;
            if (closeOnce) closeCallBack = null;
            if (cb != null) cb();
            if (EndCloseWindowCallBack != null) EndCloseWindowCallBack();
        }));
    }

    IEnumerator Scale(float from, float to, Action end)
    {
        for (float t = 0f; t < AnimTime; t += Time.deltaTime)
        {
            transform.localScale = Vector3.one * Mathf.Lerp(from, to, t / AnimTime);
            yield return null;
        }
        transform.localScale = Vector3.one * to;
        end();
    }
}
