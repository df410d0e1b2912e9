// Stand-in for the ad plug-in, not its code: no ad network here, so no ad is shown; it prints the
// placement asked for.
using UnityEngine;

public static class AlternateAdCall
{
	public static void CallInterstitialAd(string placement)
	{
		Debug.Log("Interstitial ad asked for: " + placement);
	}
}
