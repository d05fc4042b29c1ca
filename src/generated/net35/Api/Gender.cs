#region Using Directives

using GoogleMobileAds.Common;

#endregion

namespace GoogleMobileAds.Api
{
    /**
     * Constants used to determine user gender.
     */
    public enum Gender
    {
        /**
         * Used to get the users gender from the advertising network or based on the app's traffic.
         */
        Unknown = 0,

        /**
         * Used if the user is known to be male or if the app's traffic is mostly male.
         */
        Male = 1,

        /**
         * Used if the user is known to be female or if the app's traffic is mostly female.
         */
        Female = 2
    }
}
