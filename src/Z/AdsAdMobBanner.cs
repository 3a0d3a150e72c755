using UnityEngine;
using System;
using GoogleMobileAds.Api;


namespace Z
{
		public class AdsAdMobBanner : AdsBehaviour
		{

				private BannerView bannerView;
				private bool instantiated = false;

				public static AdsAdMobBanner _instance;


				private bool adLoaded = false;
				private bool shouldShow = false;


		
				public AdsAdMobBanner (string _idAndroid, string _IdIOS, bool _testMode)
				{
						print ("[AdsAdMobBanner] Constructor with parameters Called ");
						Configure (_idAndroid, _IdIOS, _testMode);
		
				}

				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);

						print (string.Format ("[AdsAdMobBanner] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}

				protected override void Init ()
				{
						base.Init ();

#if UNITY_IOS
						string adUnitId = m_iosGameId;
#else
						string adUnitId = m_androidGameId;
#endif

						// The banner is created here and must exist before ShowAd or HideAd touch
						// bannerView.
						bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.TopLeft);

		
		


						print ("[AdmobBanner]-> InstentiateBanner ()-- ID:" + adUnitId);

						// Register for ad events.
						bannerView.OnAdLoaded += HandleAdLoaded;
						bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
						bannerView.OnAdOpening += HandleAdOpened;
						bannerView.OnAdClosed += HandleAdClosing;
						// OnAdClosed drives both handlers, so each close runs HandleAdClosing then
						// HandleAdClosed in subscription order.
						bannerView.OnAdClosed += HandleAdClosed;
						bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		
						loadBannerReq ();
						// instantiated is set only after the first request, so a load callback may
						// fire while ShowAd still sees false.
						this.instantiated = true;
				}
		

				public override void LoadAd ()
				{
						base.LoadAd ();
				}

				public override void ShowAd ()
				{
						base.ShowAd ();

						// shouldShow is recorded before the instantiated check, so a later load
						// still honours a show asked for too early.
						shouldShow = true;


						if (!instantiated) {
								print ("[AdmobBanner]-> show () - error not instansiated");
								return;
						}

						print ("[AdmobBanner]-> show ()");

						if (adLoaded) {
								bannerView.Show ();
						} else {
								print ("[AdmobBanner]-> show () - creating request again");
								// When no ad has loaded yet, the banner appears from
								// HandleAdLoaded once the new request succeeds.
								loadBannerReq ();
						}
				}

				public override void HideAd ()
				{
						base.HideAd ();


						print ("[AdmobBanner]-> hide ()");
						shouldShow = false;
						// Throws if Init never ran, because bannerView stays null.
						bannerView.Hide ();
				}

				public override bool isAdReady ()
				{
						return adLoaded;
				}

				private void loadBannerReq ()
				{
						print ("[AdmobBanner]-> loadBannerReq ()");
								
						AdRequest request = new AdRequest.Builder ()
		
								.AddTestDevice (AdRequest.TestDeviceSimulator)
			
				.AddTestDevice ("9447fcd54cca82815eac4bd52cb1e068") //Samsung s3/4
				.AddTestDevice ("0357a62210c240d1cfa598e2e5eac37d")	//Samsung galaxi attab
				.AddTestDevice ("A21648848CC23F7F6A2213E7CF4FACA9")	//Nexus 7
				.AddTestDevice ("4CA0C0DC800E10F0DFE9272D83B9E063")
				.AddTestDevice ("94CBC8A1D54E270E0A0E8A510F207181")	//Samsung Note2
				.AddTestDevice ("b0f0b09db968e04bf98ae57c16537bca")


				.Build ();
						bannerView.LoadAd (request);
				}

				public void HandleAdLoaded (object sender, EventArgs args)
				{
						print ("HandleAdLoaded event received.");

						adLoaded = true;

						// Banners can appear on load, so this keeps the view matching the last
						// show or hide call.
						if (shouldShow) {
								bannerView.Show ();
						} else {
								bannerView.Hide ();

						}
				}

				public void HandleAdFailedToLoad (object sender, EventArgs args)
				{
						print ("HandleAdFailedToLoad event received." + args.ToString ());

						// A failure leaves the banner hidden until the next ShowAd issues a fresh
						// request.
						adLoaded = false;
				}

				public void HandleAdOpened (object sender, EventArgs args)
				{
						print ("HandleAdOpened event received.");
				}

				public void HandleAdClosing (object sender, EventArgs args)
				{
						print ("HandleAdClosing event received.");
				}

				public void HandleAdClosed (object sender, EventArgs args)
				{
						print ("HandleAdClosed event received.");
				}

				public void HandleAdLeftApplication (object sender, EventArgs args)
				{
						print ("HandleAdLeftApplication event received.");
				}
		}
}
