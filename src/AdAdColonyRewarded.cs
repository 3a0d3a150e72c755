/*
 * Subclasses RewardedAdsBehaviour with its constructor, Configure and Init all left as empty
 * bodies.
 */
using UnityEngine;

public class AdAdColonyRewarded : RewardedAdsBehaviour
{


	public AdAdColonyRewarded (string _idAndroid, string _IdIOS, bool _testMode)
	{
	}

	public override void Configure (string _idAndroid, string _IdIOS, bool _testMode)
	{
			
	}

	protected override void Init ()
	{

	}
}
