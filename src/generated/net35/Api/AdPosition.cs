#region Using Directives

using GoogleMobileAds.Common;

#endregion

namespace GoogleMobileAds.Api
{
    /**
     * Constants used to describe available banner positions.
     */
    public enum AdPosition
    {
        /**
         * Positions a banner ad at the top of the screen.
         */
        Top = 0,

        /**
         * Positions a banner ad at the bottom of the screen.
         */
        Bottom
    }
}
