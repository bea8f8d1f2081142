// Stand-in of the StartApp ad service: no network and no real ad. Loading and showing an ad each
// write a line to the log.
using UnityEngine;

public static class StartAppWrapper
{
    static bool adLoaded;

    public static void loadAd()
    {
        adLoaded = true;
        Debug.Log("Ad loaded");
    }

    public static void showAd()
    {
        Debug.Log(adLoaded ? "Ad shown" : "No ad loaded to show");
        adLoaded = false;
    }
}
