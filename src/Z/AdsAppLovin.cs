/*
 * Drives the AppLovin SDK. Init initialises the SDK, preloads an interstitial, sets test mode, and
 * names this GameObject as the receiver of SDK messages. onAppLovinEventReceived gets those event
 * strings by method name and preloads the next interstitial after one is hidden. ConfigureListener
 * stores the banner and interstitial references and ignores nulls, so an earlier reference is
 * kept.
 */
using UnityEngine;
using System;

namespace Z
{
		public class AdsAppLovin : AdsBehaviour
		{
				private AdsAppLovinBanner _banner;
				private AdsAppLovinInterstitial _interstitial;

				public AdsAppLovin ()
				{
				}


				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);

						print (string.Format ("[AdsAppLovinInterstitial] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}

				public void ConfigureListener (AdsAppLovinBanner m_banner = null, AdsAppLovinInterstitial m_interstitial = null)
				{
						SetBannerLisntener (m_banner);
						SetInterstitialLisntener (m_interstitial);
				}

				protected override void Init ()
				{
						base.Init ();
			
						print ("[AdAppLovin] Init ()");
			
						// The iOS ID is never read; m_androidGameId is the SDK key on every
						// platform.
						AppLovin.SetSdkKey (m_androidGameId);
			
						AppLovin.InitializeSdk ();
			

						AppLovin.PreloadInterstitial ();
			
						// Test mode is sent in its string form, "True" or "False".
						AppLovin.SetTestAdsEnabled (m_enableTestMode.ToString ());
						// SET THE CALLBACK UNITY GAME OBJECT
						AppLovin.SetUnityAdListener (this.gameObject.name);

				}

				private void SetBannerLisntener (AdsAppLovinBanner m_object)
				{
						if (m_object != null)
								_banner = m_object;
				}

				private void SetInterstitialLisntener (AdsAppLovinInterstitial m_object)
				{
						if (m_object != null)
								_interstitial = m_object;
				}




				void onAppLovinEventReceived (string ev)
				{

						// The branches are checked in order with Contains, so a string matching
						// several names takes the first branch; only the failure case needs an
						// exact match.
						if (ev.Contains ("DISPLAYEDINTER")) {
							
				
						} else if (ev.Contains ("HIDDENINTER")) {
				
				
				
								AppLovin.PreloadInterstitial ();
				
						} else if (ev.Contains ("LOADEDINTER")) {
				
				
				
						} else if (String.Equals (ev, "LOADINTERFAILED")) {
						}
				}
		}
}
