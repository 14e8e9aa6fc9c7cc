// Stand-in for the Adfurikun ad SDK's interstitial (not the SDK): it only says that an ad was shown.
using System;
using UnityEngine;

public class AdfurikunMovieInterstitialUtility : MonoBehaviour
{
	public void playMovieInterstitial()
	{
		Console.WriteLine("interstitial ad shown");
	}
}
