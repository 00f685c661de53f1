// Stand-in for the publisher SDK's AdsManager: the full-screen ad is skipped.
using System;

public static class AdsManager
{
    public static void ShowFullAds(Action callback)
    {
        GameManager.SkipInterstitial(callback);
    }
}
