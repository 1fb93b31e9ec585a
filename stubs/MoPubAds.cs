// A plain stand-in for the MoPub ad service: it shows no ad and prints one line a call, so a run can be read.
using System;

public static class MoPubAds
{
    public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

    public static void loadAd(string adUnitId) { Console.WriteLine("MoPub loadAd " + adUnitId); }
    public static void showAd(string adUnitId) { Console.WriteLine("MoPub showAd " + adUnitId); }
    public static void showBanner() { Console.WriteLine("MoPub showBanner"); }
    public static void hideBanner() { Console.WriteLine("MoPub hideBanner"); }
}
