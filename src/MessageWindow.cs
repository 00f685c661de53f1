/*
 * Toast-style message window used through the static Instance set by Init, which must run first
 * and leaves the window hidden at zero scale. ShowMessage sets the text and restarts Show, which
 * grows the window to full size over timeA, holds it for wait seconds, shrinks it over timerV and
 * then deactivates it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MessageWindow : MonoBehaviour {

    public static MessageWindow Instance;

    public Text txt;

    public float timeA = 0.3f;

    public float wait = 0.6f;

    public float timerV = 0.3f;

    public void Init()
    {
        Instance = this;
        gameObject.SetActive(false);
        transform.localScale = Vector3.zero;
    }

    public void ShowMessage(string mes)
    {
        txt.text = mes;
        // Stopping by name before restarting lets a new message interrupt the current one; growth
        // then starts from whatever scale the window had reached.
        StopCoroutine("Show");
        gameObject.SetActive(true);
        StartCoroutine("Show");
    }

    IEnumerator Show()
    {
        float t = 0;
        while (t < timeA)
        {
            t += TimeWJ.DeltaTime;
            transform.localScale = Vector3.Lerp(transform.localScale,Vector3.one,t/timeA);
            yield return 1f;
        }
        yield return new WaitForSeconds(wait);
        float t1 = 0;
        while (t1 < timerV)
        {
            t1 += TimeWJ.DeltaTime;
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, t1 / timerV);
            yield return 1f;
        }
        gameObject.SetActive(false);
    }


}
