/*
 * Race HUD. Show(…) at race start resets the running clock to zero and fills the best time, rank
 * and lap counters; the plain Show only reveals the root. ShowLimitTime formats a count of seconds
 * as minutes and seconds. full2Animation fades imgFull2 out over half a second, and ShowNiXing and
 * HideNiXing toggle imgNiXing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Race information: clock, best time, rank, lap, speed, nitro fuel, bonus timers and warnings.
/// </summary>
public class GameInfoView : PanelBase<GameInfoView>
{
    public Text txtNos;
    public Text txtRank;
    public Text txtCarsNum;
    public Text txtLap;
    public Text txtLapNum;
    public Text txtMinute;
    public Text txtSecond;
    public Text txtMilliSecond;
    public Text txtBestMinute;
    public Text txtBestSecond;
    public Text txtBestMilliSecond;
    public Text txtCurrentSpeed;
    public Text txtFullTime;
    public Text txtFlyTime;
    public Text txtSafeTime;
    public Text txtNexteltminationTime;
    public Text txtLimitTime;

    public Image imgFuel;
    public Image imgFull2;
    public Image imgNiXing;

    public void Show()
    {
        UIGameObject.SetActive(true);
    }

    public void Show(int bestMinute, int bestSecond, float bestMillisecond, int rank, int carsCount, int lap)
    {
        // For example, a best time of 1, 5 and 37.6 shows as "01:", "05:" and "38"; the float is
        // rounded by the "00" format.
        txtBestMinute.text = bestMinute.ToString("00") + ":";
        txtBestSecond.text = bestSecond.ToString("00") + ":";
        txtBestMilliSecond.text = bestMillisecond.ToString("00");
        txtMinute.text = "00:";
        txtSecond.text = "00:";
        txtMilliSecond.text = "00";
        txtRank.text = rank.ToString();
        txtCarsNum.text = "/" + carsCount;
        txtLap.text = "1";
        txtLapNum.text = "/" + lap;
    }

    public void ShowLimitTime(float passTime)
    {
        txtLimitTime.gameObject.SetActive(true);
        // The cast applies before the division: 125.7 becomes 125 and shows as "02:05".
        txtLimitTime.text = ((int)passTime / 60).ToString("00") + ":" + ((int)passTime % 60).ToString("00");
    }

    public void full2Animation()
    {
        // Stopping by name first means a repeated trigger restarts the fade instead of running two
        // at once.
        StopCoroutine("Full2Flash");
        StartCoroutine("Full2Flash");
    }

    private IEnumerator Full2Flash()
    {
        imgFull2.gameObject.SetActive(true);
        float t = 0;
        while (t < 0.5f)
        {
            t += TimeWJ.DeltaTime;
            // Alpha falls from 1 to 0 as t goes from 0 to 0.5; at t = 0.25 it is 0.5. Time comes
            // from TimeWJ.DeltaTime.
            imgFull2.color = new Color(1, 1, 1, 1 - t / 0.5f);
            yield return null;
        }
        imgFull2.gameObject.SetActive(false);
    }

    public void ShowNiXing()
    {
        imgNiXing.gameObject.SetActive(true);
    }

    public void HideNiXing()
    {
        imgNiXing.gameObject.SetActive(false);
    }
}
