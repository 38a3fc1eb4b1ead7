/*
 * Wraps one interstitial client: RequestInterstitial must run before ShowInterstitial, which reads
 * the client it creates and shows an ad only once IsLoaded reports it arrived.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	IGoogleMobileAdsInterstitialClient interstitial;

	public void RequestInterstitial () {
		interstitial = new InterstitialClient ();
		interstitial.CreateInterstitialAd ("interstitial");
		interstitial.LoadAd (new AdRequest ());
	}

	public void ShowInterstitial () {
		// Only an interstitial that has arrived is shown.
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
	}
}
