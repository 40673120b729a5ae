// Stand-in for the bridge to the ad networks (AdMob, Chartboost, Leadbolt) and the store's rating and
// more-apps pages: each call only logs what it would show. Nothing is shown or paid.
using UnityEngine;

public static class AdsTest
{
    public static void InitializAds() => Debug.Log("Ads: initialize");
    public static void _ShowAdMobBanner() => Debug.Log("Ads: show AdMob banner");
    public static void _HideAdMobBanner(bool hide) => Debug.Log("Ads: hide AdMob banner " + hide);
    public static void _ShowAdmobIntertitial() => Debug.Log("Ads: AdMob interstitial");
    public static void _ShowChartboostIntertitial() => Debug.Log("Ads: Chartboost interstitial");
    public static void _ShowLeadboltIntertestial() => Debug.Log("Ads: Leadbolt interstitial");
    public static void RateUs() => Debug.Log("Ads: rate us");
    public static void MoreApps() => Debug.Log("Ads: more apps");
    public static void ExitDialog() => Debug.Log("Ads: exit dialog");
}
