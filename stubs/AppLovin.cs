// Stand-in for the AppLovin plug-in: no ad server is reached. It keeps what the wrappers asked of it;
// a preloaded interstitial stays ready until it is shown.
public static class AppLovin
{
    public static string sdkKey, testAdsEnabled, listener;
    public static bool initialized, bannerShown, interstitialPreloaded;
    public static int interstitialsShown;

    public static void SetSdkKey(string key) => sdkKey = key;
    public static void InitializeSdk() => initialized = true;
    public static void SetTestAdsEnabled(string enabled) => testAdsEnabled = enabled;
    public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;
    public static void PreloadInterstitial() => interstitialPreloaded = true;
    public static bool IsPreloadedInterstitialVideo() => interstitialPreloaded;

    public static void ShowInterstitial()
    {
        interstitialPreloaded = false;
        interstitialsShown++;
    }

    public static void ShowAd(float x, float y) => bannerShown = true;
    public static void HideAd() => bannerShown = false;
}
