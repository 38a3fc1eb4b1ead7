// Stand-in for the rest of the Google Mobile Ads plugin and the device's ad SDK behind it, not
// Google's code: no ad network is reached, and a requested interstitial arrives in the next frame.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad request; the scripts set nothing on it.
    /// </summary>
    public class AdRequest
    {
    }

    /// <summary>
    /// A banner's size; no script shows a banner.
    /// </summary>
    public class AdSize
    {
    }
}

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The device's ad SDK for interstitials: shows an ad by printing it, and counts them.
    /// </summary>
    public class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        public static int Shown;

        private string adUnitId;
        private bool loaded;
        private int requestFrame;
        private IInAppPurchaseListener listener;
        private string androidPublicKey;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = false;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = adUnitId != null;
            requestFrame = Time.frameCount;
        }

        public bool IsLoaded()
        {
            return loaded && Time.frameCount > requestFrame;
        }

        public void ShowInterstitial()
        {
            Shown++;
            loaded = false;
            Console.WriteLine("Interstitial shown: " + adUnitId);
        }

        public void DestroyInterstitial()
        {
            adUnitId = null;
            loaded = false;
        }

        void IGoogleMobileAdsInterstitialClient.SetInAppPurchaseParams(
            IInAppPurchaseListener listener, string androidPublicKey)
        {
            this.listener = listener;
            this.androidPublicKey = androidPublicKey;
        }
    }
}
