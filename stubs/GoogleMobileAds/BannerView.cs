// Stand-in for the Google Mobile Ads plug-in's BannerView (only named as a type by src).
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
	}
}
