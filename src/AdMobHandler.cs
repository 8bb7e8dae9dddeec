using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

// class that handles Google AdMob interstitials
public static class AdMobHandler
{
    private static InterstitialAd interstitial;
    #if UNITY_IOS
        private static string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    #else
        private static string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    #endif

    public static bool ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            Debug.Log("Admob interstitial is ready, success.");
            interstitial.Show();
            return true;
        }
        else
        {
            Debug.Log("Admob interstitial not ready.");
            return false;
        }
    }

	public static void RequestInterstitial()
	{
        if(interstitial != null)
        {
            interstitial.Destroy();       
        }
		interstitial = new InterstitialAd (adUnitId);
		// Add event handlers
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd (request);
	}
	
    
    
    // Logging!
    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialOpened event received");
    }

    static void HandleInterstitialClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosing event received");
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed event received");
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLeftApplication event received");
    }
}
