using UnityEngine;
using System;
using GoogleMobileAds.Api;



namespace Z
{
		public class AdsAdMobNativeSmall : AdsBehaviour
		{
				private NativeExpressAdView _NativeAdExpress;

				private bool instantiated = false;


				public static AdsAdMobNativeSmall _instance;


				private bool adLoaded = false;
				private bool shouldShow = false;
		
		
				
		
				public AdsAdMobNativeSmall (string _idAndroid, string _IdIOS, bool _testMode)
				{
						print ("[AdsAdMobNativeSmall] Constructor with parameters Called ");
						Configure (_idAndroid, _IdIOS, _testMode);
						
				}
				
				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);
						
						print (string.Format ("[AdsAdMobNativeSmall] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}
				
				protected override void Init ()
				{
						base.Init ();
						
#if UNITY_IOS
						string adUnitId = m_iosGameId;
#else
						string adUnitId = m_androidGameId;
#endif


						// Size is 280 by 80 units, anchored bottom right.
						_NativeAdExpress = new NativeExpressAdView (adUnitId, new AdSize (280, 80), AdPosition.BottomRight);
						
						print ("[AdsAdMobNativeSmall]-> Instantiate Native Small ()-- ID:" + adUnitId);
						

						 
						// Register for ad events.
						_NativeAdExpress.OnAdLoaded += HandleAdLoaded;
						_NativeAdExpress.OnAdFailedToLoad += HandleAdFailedToLoad;
						_NativeAdExpress.OnAdOpening += HandleAdOpened;
						_NativeAdExpress.OnAdClosed += HandleAdClosing;
						_NativeAdExpress.OnAdClosed += HandleAdClosed;
						_NativeAdExpress.OnAdLeavingApplication += HandleAdLeftApplication;
						
						// Requested before instantiated is set, as for the banner.
						loadBannerReq ();
						this.instantiated = true;
				}
				

				public override void LoadAd ()
				{
						base.LoadAd ();
				}
				
				public override void ShowAd ()
				{
						base.ShowAd ();
						
						shouldShow = true;
						
						
						if (!instantiated) {
								print ("[AdsAdMobNativeSmall]-> show () - error not instansiated");
								return;
						}
						
						print ("[AdsAdMobNativeSmall]-> show ()");
						
						if (adLoaded) {
								_NativeAdExpress.Show ();
						} else {
								print ("[AdsAdMobNativeSmall]-> show () - creating request again");
								loadBannerReq ();
						}
				}
				
				public override void HideAd ()
				{
						base.HideAd ();


						
						
						print ("[AdsAdMobNativeSmall]-> hide ()");
						shouldShow = false;
						_NativeAdExpress.Hide ();
				}
				
				public override bool isAdReady ()
				{
						// Always true through the base class, whether or not an ad has loaded.
						return base.isAdReady ();
				}
				
				private void loadBannerReq ()
				{
						print ("[AdsAdMobNativeSmalle]-> loadBannerReq ()");
						
						AdRequest request = new AdRequest.Builder ()
                                 .AddExtra ("color_bg", "#00FFFFFF")
                                 .Build ();
			

					_NativeAdExpress.LoadAd (request);
				}
				
				public void HandleAdLoaded (object sender, EventArgs args)
				{
						print ("[AdsAdMobNativeSmall]-> HandleAdLoaded event received.");
						
						adLoaded = true;
						
						if (shouldShow) {
								_NativeAdExpress.Show ();
						} else {
								_NativeAdExpress.Hide ();
								
						}
				}
				
				/// <summary>
				/// adLoaded is not cleared here, unlike the banner, so a failed reload keeps the
				/// earlier state.
				/// </summary>
				public void HandleAdFailedToLoad (object sender, EventArgs args)
				{
						print ("[AdsAdMobNativeSmall]-> HandleAdFailedToLoad event received." + args.ToString ());
						

				}
				
				public void HandleAdOpened (object sender, EventArgs args)
				{
						print ("[AdsAdMobNativeSmall]-> HandleAdOpened event received.");
				}
				
				public void HandleAdClosing (object sender, EventArgs args)
				{
						print ("[AdsAdMobNativeSmall]-> HandleAdClosing event received.");
				}
				
				public void HandleAdClosed (object sender, EventArgs args)
				{
						print ("[AdsAdMobNativeSmall]-> HandleAdClosed event received.");
				}
				
				public void HandleAdLeftApplication (object sender, EventArgs args)
				{
						print ("[AdsAdMobNativeSmall]-> HandleAdLeftApplication event received.");
				}
		}
}
