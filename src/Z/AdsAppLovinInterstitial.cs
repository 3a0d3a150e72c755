/*
 * Shows AppLovin interstitials through the static SDK calls. Loading comes from the preloads that
 * AdsAppLovin requests at init and after each hidden interstitial.
 */
using UnityEngine;

namespace Z
{
		public class AdsAppLovinInterstitial : AdsBehaviour
		{

				public AdsAppLovinInterstitial ()
				{

						Configure (string.Empty, string.Empty, false);
						// The base Configure above has already called Init, so Init runs twice
						// here.
						Init ();

				}

				public AdsAppLovinInterstitial (string _idAndroid, string _IdIOS, bool _testMode)
				{
						print ("[AdsAppLovinInterstitial] Constructor with parameters Called ");
						Configure (_idAndroid, _IdIOS, _testMode);

				}

				public void Configure (bool m_testMode)
				{

						Configure (string.Empty, string.Empty, m_testMode);

				}
	

				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);

						print (string.Format ("[AdsAppLovinInterstitial] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}

				protected override void Init ()
				{
						base.Init ();

						print ("[AdsAppLovinInterstitial] Init ()");
	
				}

				public override void LoadAd ()
				{
						base.LoadAd ();
			
		
				}

				public override void ShowAd ()
				{
						base.ShowAd ();
			
						// When nothing is preloaded this only logs; it does not request a new
						// interstitial.
						if (AppLovin.IsPreloadedInterstitialVideo ()) {
								AppLovin.ShowInterstitial ();
						} else {
								print ("Applovin Advertisment not ready");
						}
			
				}

				public override void HideAd ()
				{
						base.HideAd ();
			

				}

				public override bool isAdReady ()
				{ 				
						// Reads the SDK preload state directly and skips base.isAdReady, so the
						// base log line is not printed.
						return AppLovin.IsPreloadedInterstitialVideo ();
				}
		}
}
