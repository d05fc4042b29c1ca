// Stand-in for the Google Mobile Ads plug-in, not the plug-in itself: the two types that the
// interfaces in src/generated name. There is no ad service here, and nothing in the game calls it.
namespace GoogleMobileAds.Api {
	public class AdSize { }

	public class AdRequest { }
}
