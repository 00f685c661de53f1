// Stand-in for the publisher SDK's Ads object (present in every scene): the interstitial is skipped.
using System;

public class Ads
{
    public static readonly Ads ads = new Ads();

    public void showAdMobInterstitialOnly(Action callback)
    {
        GameManager.SkipInterstitial(callback);
    }
}
