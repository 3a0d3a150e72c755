/*
 * Base class for every ad provider. It holds the platform IDs and the test flag and fixes the call
 * order: Configure, then Init. Configure stores its arguments, marks the object configured and
 * calls the virtual Init, so subclass Init overrides run from inside Configure, even when a
 * subclass constructor calls it. Load, Show and Hide only log, and only while _logEnabled is set.
 */
using UnityEngine;

namespace Z
{
		public class AdsBehaviour : MonoBehaviour, IAds
		{

				protected string m_androidGameId = string.Empty;
				protected string m_iosGameId = string.Empty;
				protected bool m_enableTestMode;
				/// <summary>
				/// Set only by Configure; the base Init returns early while it is false.
				/// </summary>
				protected bool m_Configued = false;

				public bool _logEnabled = true;

				protected AdsBehaviour ()
				{
						print ("[AdsBehaviour] Constructor Called ");
	
				}

				public AdsBehaviour (string _idAndroid, string _IdIOS, bool _testMode)
				{
						print ("[AdsBehaviour] Constructor with parameters Called ");
						Configure (_idAndroid, _IdIOS, _testMode);

				}


				public virtual void Configure (string _idAndroid, string _IdIOS, bool _testMode)
				{
			
						m_androidGameId = _idAndroid;
						m_iosGameId = _IdIOS;
						m_enableTestMode = _testMode;
			
						m_Configued = true;
			

						// Init runs on every Configure, so configuring twice initialises twice.
						Init ();
			
				}

				protected virtual void Awake ()
				{
			
				}

				protected virtual void Init ()
				{		
						if (_logEnabled) {
								print ("[AdsBehaviour] Init Called ");			
						}

						// This return ends only the base body; an override that called base.Init
						// still runs its own code afterwards.
						if (!m_Configued) {
							print ("[AdsBehaiour] is not configured");
							return;	
						}
		

				}




				public virtual void LoadAd ()
				{
						
						
						if (_logEnabled) {
								print ("[AdsBehaviour] LoadAd Called ");
						}
				}

				public virtual void ShowAd ()
				{
			
			
						if (_logEnabled) {
								print ("[AdsBehaviour] ShowAd Called ");
						}
			
				}

				public virtual void HideAd ()
				{
						
						if (_logEnabled) {
								print ("[AdsBehaviour] HideAd Called ");
						}
				}

				public virtual bool isAdReady ()
				{
			
						if (_logEnabled) {
								print ("[AdsBehaviour] isAdReady Called ");
						}
						
						// Default readiness is true, and subclasses that return base.isAdReady
						// inherit it.
						return true;
				}
		}
}
