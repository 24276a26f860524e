/*
 * Flags that mark which native ad formats a loader should request.
 */
namespace GoogleMobileAds.iOS
{
	public struct NativeAdTypes
	{
		public bool CustomTemplateAd;
		public bool AppInstallAd;
		public bool ContentAd;
	}
}
