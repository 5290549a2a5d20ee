// Plain stand-ins for outside services: analytics (GoogleAnalyticsV3), ads (AdmobAd) and
// cross-promotion banners (IAS_Manager). Each prints one line of what it was asked and sends nothing.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    void Awake() => instance = this;

    public void LogScreen(string title) => Console.WriteLine($"[analytics] screen \"{title}\"");
}

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool hide) => Console.WriteLine("[ads] interstitial loaded");

    public void ShowInterstitialAd() => Console.WriteLine("[ads] interstitial shown");

    public void ShowBannerAd() => Console.WriteLine("[ads] banner shown");
}

public class IAS_Manager
{
    public static IAS_Manager Instance { get; } = new IAS_Manager();

    public void ResetMainBanners() => Console.WriteLine("[cross-promotion] banners reset");
}
