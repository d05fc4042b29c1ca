#region Using Directives

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /**
     * IGoogleMobileAdsBannerClient.cs
     *
     * Classes implementing this interface must provide a the methods for sending BannerView
     * commands to the appropriate APIs. Call the methods within this
     * interface as you developer natively to avoid writing platform-specific code.
     */
    internal interface IGoogleMobileAdsBannerClient
    {
        /**
         * Create a banner view.
         */
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /**
         * Make a request for a new ad.
         */
        void LoadAd(AdRequest request);

        /**
         * Show the banner view.
         */
        void ShowBannerView();

        /**
         * Hide the banner view.
         */
        void HideBannerView();

        /**
         * Destory the banner view.
         */
        void DestroyBannerView();
    }
}
