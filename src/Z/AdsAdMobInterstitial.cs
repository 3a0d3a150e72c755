using UnityEngine;
using System;
using GoogleMobileAds.Api;


namespace Z
{
		public class AdsAdMobInterstitial : AdsBehaviour
		{

		
				private InterstitialAd interstitial;
				private bool instantiated = false;
				private bool isLoaded = false;
				private bool isLoadingInProgress = false;
		

				public AdsAdMobInterstitial (string _idAndroid, string _IdIOS, bool _testMode)
				{
						print ("[AdsAdMobInterstitial] Constructor with parameters Called ");
						Configure (_idAndroid, _IdIOS, _testMode);

				}

				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);

						print (string.Format ("[AdsAdMobInterstitial] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}

				protected override void Init ()
				{
						base.Init ();

#if UNITY_IOS
						string adUnitId = m_iosGameId;
#else
						string adUnitId = m_androidGameId;
#endif


						print ("[AdsAdMobInterstitial]-> instantiateInterstitital ()-ID:" + adUnitId);

						interstitial = new InterstitialAd (adUnitId);

						this.instantiated = true;

						interstitial.OnAdLoaded += HandleAdLoaded;
						interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
						interstitial.OnAdOpening += HandleAdOpened;
						interstitial.OnAdClosed += HandleAdClosing;
						interstitial.OnAdClosed += HandleAdClosed;
						interstitial.OnAdLeavingApplication += HandleAdLeftApplication;

						requestInterstitial ();
				}

				public void requestInterstitial ()
				{
						// A loaded ad is never replaced, so repeated Load or Show calls don't
						// waste requests.
						if (isLoaded)
								return;

						if (!instantiated) {
								print ("[AdsAdMobInterstitial]-> requestInterstitial () - error not instansiated");
								return;
						}
			
						print ("[AdsAdMobInterstitial]-> requestInterstitial ()");
		

			
						AdRequest request = new AdRequest.Builder ()
		
								.AddTestDevice (AdRequest.TestDeviceSimulator)
			
				.AddTestDevice ("9447fcd54cca82815eac4bd52cb1e068") //Samsung s3/4
				.AddTestDevice ("0357a62210c240d1cfa598e2e5eac37d") //Samsung galaxi attab
				.AddTestDevice ("A21648848CC23F7F6A2213E7CF4FACA9")	//Nexus 7
				.AddTestDevice ("4CA0C0DC800E10F0DFE9272D83B9E063")
				.AddTestDevice ("94CBC8A1D54E270E0A0E8A510F207181")	//Samsung Note2
				.AddTestDevice ("b0f0b09db968e04bf98ae57c16537bca")	//Kyocera


				.Build ();
						
						// Load the interstitial with the request.
						interstitial.LoadAd (request);
						// Set after LoadAd returns, so a synchronous load callback would have
						// cleared it first and left it stuck true.
						isLoadingInProgress = true;
			
			
				}

				public override void LoadAd ()
				{
						base.LoadAd ();
						if (interstitial != null)
								requestInterstitial ();
				}

				public override void ShowAd ()
				{
						base.ShowAd ();
						// Both flags are bool, so the non short circuit & gives the same result as
						// &&.
						if (isLoaded & !isLoadingInProgress) {
								interstitial.Show ();
						} else {
								// When not ready, Show only starts a request; the ad is not shown
								// once it arrives.
								requestInterstitial ();
						}
				}

				public override void HideAd ()
				{
						base.HideAd ();
				}

				public override bool isAdReady ()
				{
						return isLoaded;
				}



				public void HandleAdLoaded (object sender, EventArgs args)
				{
						print ("[AdsAdMobInterstitial]->HandleAdLoaded event received.");
						
						isLoaded = true;
						isLoadingInProgress = false;
			
			
			

				}
		
				public void HandleAdFailedToLoad (object sender, EventArgs args)
				{
						print ("[AdsAdMobInterstitial]->HandleAdFailedToLoad event received.");

						isLoaded = false;
						isLoadingInProgress = false;
				}
		
				public void HandleAdOpened (object sender, EventArgs args)
				{
						print ("[AdsAdMobInterstitial]->HandleAdOpened event received.");
				}
		
				public void HandleAdClosing (object sender, EventArgs args)
				{
						print ("[AdsAdMobInterstitial]->HandleAdClosing event received.");
			
						// Clears isLoaded before requesting so the isLoaded guard lets the
						// replacement load start.
						isLoaded = false;
			
						// HandleAdClosed runs after this on the same close event and sets isLoaded
						// false again, which can overwrite a load that has already finished.
						requestInterstitial ();
				}
		
				public void HandleAdClosed (object sender, EventArgs args)
				{
						print ("[AdsAdMobInterstitial]->HandleAdClosed event received.");

			
			
			
			
		
						isLoaded = false;
				}

				public void HandleAdLeftApplication (object sender, EventArgs args)
				{
						print ("[AdsAdMobInterstitial]->HandleAdLeftApplication event received.");

						isLoaded = false;

				}
		}
}
