/*
 * Connects rewarded video events to the RewardedAdsBehaviour base. Each handler logs the event and
 * tracks whether a video is loaded in _VideoIsLoaded. Load failure, opening, closing and leaving
 * the app are forwarded to the base notifications. The constructor and Configure only log their
 * arguments, and Init, Start, Update and the request method have empty bodies, so nothing here
 * creates or loads an ad. ShowVideo reports the loaded flag without showing anything.
 */
using UnityEngine;
using System;

using GoogleMobileAds.Api;

public class AdAdMobRewarded : RewardedAdsBehaviour
{
		private RewardBasedVideoAd _RewardBasedVideoAd;
	

		public AdAdMobRewarded (string _idAndroid, string _IdIOS, bool _testMode)
		{
				print ("[AdAdMobRewarded] Constructor with parameters Called ");
		}

		public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
		{
				print (string.Format ("[AdAdMobRewarded] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
		}

		protected override void Init ()
		{
				
		}

		void Start ()
		{
				
		}

		void Update ()
		{
				
		}

		void requestVideoInterstitial ()
		{
				
		}

		public void HandleAdLoaded (object sender, EventArgs args)
		{
				print ("[AdmobRewardedIntertstitial]->HandleAdLoaded event received.");
				_VideoIsLoaded = true;
		}

		public void HandleAdFailedToLoad (object sender, EventArgs args)
		{
				print ("[AdmobRewardedIntertstitial]->HandleAdFailedToLoad event received.");

				// VideoFailedPlaying runs before the flag is cleared, so it still sees the earlier
				// _VideoIsLoaded value.
				VideoFailedPlaying ();
				_VideoIsLoaded = false;
		}

		public void HandleAdOpened (object sender, EventArgs args)
		{
				print ("[AdmobRewardedIntertstitial]->HandleAdOpened event received.");

				VideoStartedPlaying ();
		}

		public void HandleAdClosing (object sender, EventArgs args)
		{
				print ("[AdmobRewardedIntertstitial]->HandleAdClosing event received.");

				// Closing only reports the finish; HandleAdClosed clears the loaded flag.
				VideoFinishedPlaying ();
		}

		public void HandleAdClosed (object sender, EventArgs args)
		{
				print ("[AdmobRewardedIntertstitial]->HandleAdClosed event received.");
				_VideoIsLoaded = false;
	
		}

		public void HandleAdLeftApplication (object sender, EventArgs args)
		{
				print ("[AdmobRewardedIntertstitial]->HandleAdLeftApplication event received.");
		
				// Leaving the application counts as a skip rather than a finish, and it also drops
				// the loaded video.
				VideoSkipped ();
				_VideoIsLoaded = false;
		}

		public override void ShowVideo ()
		{
				print ("Showing Unity Rewarded Video?:" + _VideoIsLoaded);
		}
}
