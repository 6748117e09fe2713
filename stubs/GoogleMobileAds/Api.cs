/*
 * Stand-in for the Google Mobile Ads plugin (an ad service, not rebuilt): only the three types that
 * src/GoogleMobileAds/Common/IAdLoaderClient.cs names, empty.
 */
namespace GoogleMobileAds.Api
{
	using System;

	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
