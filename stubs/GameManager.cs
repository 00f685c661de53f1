// Stand-in for the publisher SDK's GameManager: ads are skipped or reported watched, store pages open as URLs, sign-in services log.
using System;
using UnityEngine;

public static class GameManager
{
    const string StoreUrl = "https://play.google.com/store/apps/details?id=";
    static string package;

    public static void SetPackage(string p)
    {
        package = p;
    }

    public static void GetFreeCoint()
    {
        Debug.Log("[ads] rewarded video watched");
        GameInterface.receiver.AddCoins(1);
    }

    public static void LoadGame(Action callback)
    {
        SkipInterstitial(callback);
    }

    public static void GameOver(Action callback)
    {
        SkipInterstitial(callback);
    }

    public static void ExitGame(Action callback)
    {
        SkipInterstitial(callback);
    }

    public static void ExitMenu(Action callback)
    {
        SkipInterstitial(callback);
    }

    public static void OpenDownload(string p)
    {
        Application.OpenURL(StoreUrl + p);
    }

    public static void RateGame()
    {
        OpenDownload(package);
    }

    public static void ShareOther()
    {
        OpenDownload(package);
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        Debug.Log("[services] leaderboard " + board + " requested with score " + score);
    }

    public static void ShowAchievementsRequested(int score)
    {
        Debug.Log("[services] achievements requested with score " + score);
    }

    public static void GameStart()
    {
        Debug.Log("[sdk] game start");
    }

    internal static void SkipInterstitial(Action callback)
    {
        Debug.Log("[ads] interstitial skipped");
        callback();
    }
}
