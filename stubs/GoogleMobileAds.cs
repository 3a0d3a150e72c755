// Stand-in for the Google Mobile Ads plug-in: no ad server is reached. A load is kept and answered by
// nothing; an answer is played by calling the wrapper's own handlers. Show and Hide keep the view's state.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public readonly List<string> testDevices = new List<string>();
        public readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class Ad
    {
        /// <summary>The ad unit id and the last request made.</summary>
        public readonly string adUnitId;
        public AdRequest lastRequest;
        public bool visible;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdFailedToLoad, OnAdOpening, OnAdClosed, OnAdLeavingApplication;

        public Ad(string adUnitId) => this.adUnitId = adUnitId;

        /// <summary>
        /// In the plug-in LoadAd also starts a request whose result arrives as OnAdLoaded or
        /// OnAdFailedToLoad; this stub only replaces lastRequest, so a second load overwrites the
        /// first.
        /// </summary>
        public void LoadAd(AdRequest request) => lastRequest = request;
        public void Show() => visible = true;
    }

    public class AdView : Ad
    {
        public readonly AdSize size;
        public readonly AdPosition position;

        public AdView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId)
        {
            this.size = size;
            this.position = position;
        }

        public void Hide() => visible = false;
    }

    public class BannerView : AdView
    {
        /// <summary>The banner made last.</summary>
        public static BannerView last;

        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId, size, position) => last = this;
    }

    public class NativeExpressAdView : AdView
    {
        public static NativeExpressAdView last;

        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId, size, position) => last = this;
    }

    public class InterstitialAd : Ad
    {
        public static InterstitialAd last;

        public InterstitialAd(string adUnitId) : base(adUnitId) => last = this;
    }

    public class RewardBasedVideoAd { }
}
