#region Using Directives

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /**
     * IGoogleMobileAdsInterstitialClient.cs
     *
     * Classes implementing this interface must provide a the methods for sending InterstitialAd
     * commands to the appropriate APIs. Call the methods within this
     * interface as you developer natively to avoid writing platform-specific code.
     */
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /**
         * Create an interstitial.
         */
        void CreateInterstitialAd(string adUnitId);

        /**
         * Make a request for a new ad.
         */
        void LoadAd(AdRequest request);

        /**
         * Returns true if the ad has been loaded.
         */
        bool IsLoaded();

        /**
         * Show the interstial.
         */
        void ShowInterstitial();

        /**
         * Destory the interstitial.
         */
        void DestroyInterstitial();
    }
}
