#region Using Directives

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /**
     * IAdListener.cs
     *
     * Classes implementing this interface wish to intercept native ad events. Programming languages
     * that support anonymous inner classes (e.g. Android) use this interface to listen directly on
     * objects. Programming languages that do not support anonymous inner classes (e.g. iOS) use this
     * interface as a bridge for another class.
     *
     * The methods defined in this class should exactly match those in the
     * GoogleMobileAdsCommonLib. The type parameter in the method signatures
     * are objects that can be understood by the native library. At runtime, these
     * objects will be mapped to their native counterparts.
     */
    internal interface IAdListener
    {
        /**
         * This method is called by the wrapper when an ad is loaded successfully.
         */
        void FireAdLoaded();

        /**
         * This method is called by the wrapper when an ad request fails.
         */
        void FireAdFailedToLoad(string message);

        /**
         * This method is called by the wrapper when an ad is clicked and a fullscreen view is
         * opening.
         */
        void FireAdOpened();

        /**
         * This method is called by the wrapper when a fullscreen view is about to close.
         */
        void FireAdClosing();

        /*
         * This method is called by the wrapper when a fullscreen view is closed.
         */
        void FireAdClosed();

        /*
         * This method is called by the wrapper when the user is about to leave the application.
         */
        void FireAdLeftApplication();
    }
}
