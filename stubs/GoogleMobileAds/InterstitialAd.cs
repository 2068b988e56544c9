// Stand-in for the Google Mobile Ads plug-in's InterstitialAd (only named as a type by src).
namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
	}
}
