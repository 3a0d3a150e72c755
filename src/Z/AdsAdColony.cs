/*
 * Wraps ad setup behind AdsBehaviour and adds a zone ID for each platform. Setup goes through the
 * base Configure, which stores the IDs and then calls Init. The five-argument Configure assigns
 * the zones before that call, but the constructor assigns them only after Configure has already
 * run Init. IsAdInitialized and IsAdAvailable are only read here and stay false, so LoadAd stops
 * at its guard and isAdReady returns false.
 */
using UnityEngine;



namespace Z
{
		public class AdsAdColony : AdsBehaviour
		{


				private bool IsAdInitialized;
				private bool IsAdAvailable;

				private string[] zoneIDs;
				protected string m_ZoneId_Android = string.Empty;
				protected string m_ZoneId_iOS = string.Empty;
		

				public AdsAdColony (string _idAndroid, string _IdIOS, bool _testMode, string _zoneIdAndroid, string _zoneIdiOS)
				{
						Debug.Log ("[AdsAdColony] Constructor with parameters Called ");
						// Init runs inside this call, before the zone fields below are assigned.
						Configure (_idAndroid, _IdIOS, _testMode);


						m_ZoneId_Android = _zoneIdAndroid;
						m_ZoneId_iOS = _zoneIdiOS;

				}

				public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
						base.Configure (_idAndroid, _IdIOS, _testMode);

						Debug.Log (string.Format ("[AdsAdColony] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}

				public void Configure (string _idAndroid, string _IdIOS, bool _testMode, string _zoneIdAndroid, string _zoneIdiOS)
				{
						m_ZoneId_Android = _zoneIdAndroid;
						m_ZoneId_iOS = _zoneIdiOS;
						base.Configure (_idAndroid, _IdIOS, _testMode);
			
						Debug.Log (string.Format ("[AdsAdColony] Configure({0}, {1}, {2}) ", _idAndroid, _IdIOS, _testMode));
				}

				protected override void Init ()
				{
						base.Init ();

			
						Debug.Log ("[AdsAdColony] Init called");
				}

				public void ConfigureAds ()
				{
				}
		

				public override void LoadAd ()
				{
						base.LoadAd ();

						if (!IsAdInitialized)
								return;

				}

				public override void ShowAd ()
				{
						base.ShowAd ();
				}

				public override void HideAd ()
				{
						base.HideAd ();

				}

				/// <summary>
				/// Every call made while no ad is available calls LoadAd again, so polling this
				/// method also retries the load.
				/// </summary>
				public override bool isAdReady ()
				{
						if (!IsAdAvailable) {
								Debug.Log ("[AdsAdColony] IsAdAvailable = false");
								LoadAd ();
						}

						return IsAdAvailable;
				}

		}


}
