/*
 * Slides a UI rect between two local positions. TransformPosition shows the rect and snaps it to
 * from at once. The Move coroutine then waits delay seconds, interpolates linearly by elapsed
 * time, lands exactly on to, and hides the rect if asked.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Garage helper that slides UI rects from one local position to another.
/// </summary>
public class UIAnimation : MonoBehaviour
{
    public static UIAnimation Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void TransformPosition(RectTransform rect, Vector3 from, Vector3 to, float seconds, float delay, bool hideAtEnd = false)
    {
        rect.gameObject.SetActive(true);
        rect.localPosition = from;
        StartCoroutine(Move(rect, from, to, seconds, delay, hideAtEnd));
    }

    private IEnumerator Move(RectTransform rect, Vector3 from, Vector3 to, float seconds, float delay, bool hideAtEnd)
    {
        yield return new WaitForSeconds(delay);
        float t = 0;
        while (t < seconds)
        {
            t += Time.deltaTime;
            // With seconds 0.5 and frames of 1/60 s, the fraction goes 1/30, 2/30 and so on. Lerp
            // clamps any overshoot on the last step to 1.
            rect.localPosition = Vector3.Lerp(from, to, t / seconds);
            yield return null;
        }
        rect.localPosition = to;
        if (hideAtEnd)
        {
            rect.gameObject.SetActive(false);
        }
    }
}
