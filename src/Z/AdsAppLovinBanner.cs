/*
 * Shows and hides an AppLovin banner through the static SDK calls, with Init reached through the
 * base Configure.
 */
using UnityEngine;

namespace Z
{
		public class AdsAppLovinBanner : AdsBehaviour
		{

				private bool instantiated = false;
				
				
				private bool adLoaded = false;
				private bool shouldShow = false;


				public AdsAppLovinBanner ()
				{
			
						Configure (string.Empty, string.Empty, false);
						// The base Configure above has already called Init, so this runs Init a
						// second time.
						Init ();
				}

				public AdsAppLovinBanner (string _idAndroid, string _IdIOS, bool _testMode)
				{
						print ("[AdApplovinBanner] Constructor with parameters Called ");
						Configure (_idAndroid, _IdIOS, _testMode);
				}

				/// <summary>
				/// Keeps both IDs empty and sets only the test flag.
				/// </summary>
				public void Configure (bool m_testMode)
				{

						Configure (string.Empty, string.Empty, m_testMode);
				}

				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);

						print (string.Format ("[AdApplovinBanner] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}
		
				protected override void Init ()
				{
						base.Init ();
						
						

						instantiated = true;
				}
		
				
				public override void LoadAd ()
				{
						base.LoadAd ();
						
				}
				
				public override void ShowAd ()
				{
						// ShowAd checks neither instantiated, adLoaded nor shouldShow and calls
						// the SDK directly, even if Init never ran.
						base.ShowAd ();
				
						
						print ("[ApplovinBanner]-> show ()");
						AppLovin.ShowAd(-20000,-40000);
						
				}

				public override void HideAd ()
				{
						base.HideAd ();
						
						
						print ("[ApplovinBanner]-> hide ()");
						shouldShow = false;
						
						AppLovin.HideAd();

						
				}


				/// <summary>
				/// Returns the base result, which is always true whether or not a banner has
				/// loaded.
				/// </summary>
				public override bool isAdReady ()
				{
						return base.isAdReady ();
				}

			
		}
}
