// Stand-in for the game's ad services (AdMob, Chartboost, Heyzap): not rebuilt here. Each call
// prints what it would load or show.
using UnityEngine;

public static class AdNetwork
{
    public static void loadAdNetwork() => Debug.Log("Ads: load AdMob, Chartboost and Heyzap");
    public static void showAdMobInterstitial() => Debug.Log("Ads: show AdMob");
    public static void showChartboost() => Debug.Log("Ads: show Chartboost");
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Debug.Log(("Ads: show Heyzap " + tag).TrimEnd());
}
