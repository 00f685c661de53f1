using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the Text on the same object blink white and red while asked to.
/// </summary>
public class ColorAni : MonoBehaviour
{
    public void StartShow(bool show)
    {
        StopAllCoroutines();
        GetComponent<Text>().color = Color.white;
        if (show)
        {
            StartCoroutine(Blink());
        }
    }

    private IEnumerator Blink()
    {
        Text txt = GetComponent<Text>();
        bool red = false;
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
            red = !red;
            txt.color = red ? Color.red : Color.white;
        }
    }
}
