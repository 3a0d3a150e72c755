/*
 * Tests the game's ad wrappers for AdMob, AppLovin and AdColony. Each test calls the wrappers'
 * load, show and event handlers directly, then reads what the SDK classes record, such as
 * BannerView.last, InterstitialAd.last and AppLovin's static fields. Each test builds its wrappers
 * itself. Only the AppLovin test goes through Host.Load, because that wrapper is a component the
 * scene must wake.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using Xunit;
using Z;
using static Host;

public class AdsTests
{
    [Fact]
    public void Job22_AdMobWrappers()
    {
        var banner = new AdsAdMobBanner("banner-id", "ios-id", true);
        var view = BannerView.last;
        Assert.Equal("banner-id", view.adUnitId);
        // The third constructor argument, true here, is what this assertion ties to the simulator
        // being listed as a test device in the request.
        Assert.Contains(AdRequest.TestDeviceSimulator, view.lastRequest.testDevices);
        // A show asked for before the load completes leaves the view hidden. After HandleAdLoaded,
        // the assertions need the view visible and the ad ready.
        banner.ShowAd();
        Assert.False(view.visible || banner.isAdReady());
        banner.HandleAdLoaded(view, EventArgs.Empty);
        Assert.True(view.visible && banner.isAdReady());
        banner.HideAd();
        Assert.False(view.visible);

        var interstitial = new AdsAdMobInterstitial("inter-id", "ios-id", true);
        var ad = InterstitialAd.last;
        Assert.Equal("inter-id", ad.adUnitId);
        interstitial.HandleAdLoaded(ad, EventArgs.Empty);
        interstitial.ShowAd();
        Assert.True(ad.visible);

        var native = new AdsAdMobNativeSmall("native-id", "ios-id", true);
        var nativeView = NativeExpressAdView.last;
        Assert.Equal("#00FFFFFF", nativeView.lastRequest.extras["color_bg"]);
        native.ShowAd();
        native.HandleAdLoaded(nativeView, EventArgs.Empty);
        Assert.True(nativeView.visible);
        native.HideAd();
        Assert.False(nativeView.visible);
    }

    [Fact]
    public void AnInterstitialIsNotShownWhileLoadingAndAClosedOneLoadsAgain()
    {
        var interstitial = new AdsAdMobInterstitial("inter-id", "ios-id", false);
        var ad = InterstitialAd.last;
        var firstRequest = ad.lastRequest;
        interstitial.ShowAd();
        Assert.False(ad.visible || interstitial.isAdReady());
        // Showing an interstitial that is still loading issues a fresh request instead of showing
        // it.
        Assert.NotSame(firstRequest, ad.lastRequest);
        interstitial.HandleAdFailedToLoad(ad, EventArgs.Empty);
        interstitial.ShowAd();
        Assert.False(ad.visible);
        interstitial.HandleAdLoaded(ad, EventArgs.Empty);
        var loadedRequest = ad.lastRequest;
        // Once the ad is loaded, LoadAd makes no new request. Closing the ad requests the next one
        // and clears the ready state.
        interstitial.LoadAd();
        Assert.Same(loadedRequest, ad.lastRequest);
        interstitial.HandleAdClosing(ad, EventArgs.Empty);
        Assert.NotSame(loadedRequest, ad.lastRequest);
        Assert.False(interstitial.isAdReady());
    }

    [Fact]
    public void Job23_AppLovinWrappers()
    {
        AdsAppLovin sdk = null;
        Load(() => sdk = Add<AdsAppLovin>("AppLovin listener"));
        // Cleared first, so the next assertion proves that Configure itself preloads an
        // interstitial.
        AppLovin.interstitialPreloaded = false;
        sdk.Configure("sdk-key", "ios-key", true);
        Assert.Equal("sdk-key", AppLovin.sdkKey);
        Assert.True(AppLovin.initialized && AppLovin.interstitialPreloaded);
        Assert.Equal("True", AppLovin.testAdsEnabled);
        var listener = UnityEngine.GameObject.Find(AppLovin.listener);

        var interstitial = new AdsAppLovinInterstitial();
        int shown = AppLovin.interstitialsShown;
        interstitial.ShowAd();
        Assert.Equal(shown + 1, AppLovin.interstitialsShown);
        // A second show before the listener reports the ad hidden is not counted. DISPLAYEDINTER
        // and then HIDDENINTER, sent as messages to the listener object, let the next show
        // through.
        interstitial.ShowAd();
        Assert.Equal(shown + 1, AppLovin.interstitialsShown);
        listener.SendMessage("onAppLovinEventReceived", "DISPLAYEDINTER");
        Assert.False(interstitial.isAdReady());
        listener.SendMessage("onAppLovinEventReceived", "HIDDENINTER");
        interstitial.ShowAd();
        Assert.Equal(shown + 2, AppLovin.interstitialsShown);

        var banner = new AdsAppLovinBanner();
        banner.ShowAd();
        Assert.True(AppLovin.bannerShown);
        banner.HideAd();
        Assert.False(AppLovin.bannerShown);
    }

    [Fact]
    public void Job24_AdColonyAndRewarded()
    {
        var colony = new AdsAdColony("app-id", "ios-id", false, "zone-a", "zone-i");
        Assert.False(colony.isAdReady());

        var rewarded = new AdAdMobRewarded("video-id", "ios-id", false);
        var heard = new List<string>();
        rewarded.VideoStartedEvent += () => heard.Add("started");
        rewarded.VideoFinishedEvent += () => heard.Add("finished");
        rewarded.VideoSkippedEvent += () => heard.Add("skipped");
        rewarded.VideoFailedEvent += () => heard.Add("failed");
        rewarded.HandleAdLoaded(null, EventArgs.Empty);
        Assert.True(rewarded._VideoIsLoaded);
        rewarded.HandleAdOpened(null, EventArgs.Empty);
        rewarded.HandleAdClosing(null, EventArgs.Empty);
        rewarded.HandleAdClosed(null, EventArgs.Empty);
        Assert.False(rewarded._VideoIsLoaded);
        rewarded.HandleAdLoaded(null, EventArgs.Empty);
        rewarded.HandleAdLeftApplication(null, EventArgs.Empty);
        Assert.False(rewarded._VideoIsLoaded);
        rewarded.HandleAdLoaded(null, EventArgs.Empty);
        rewarded.HandleAdFailedToLoad(null, EventArgs.Empty);
        Assert.False(rewarded._VideoIsLoaded);
        // The handlers run with a null sender, and across these seven calls exactly four events
        // fire, in this order.
        Assert.Equal(new[] { "started", "finished", "skipped", "failed" }, heard);
        // Typed as RewardedAdsBehaviour so that ShowVideo is called through that type. Nothing
        // loaded this video, so it stays unloaded.
        RewardedAdsBehaviour colonyRewarded = new AdAdColonyRewarded("video-id", "ios-id", false);
        colonyRewarded.ShowVideo();
        Assert.False(colonyRewarded._VideoIsLoaded);
    }
}
