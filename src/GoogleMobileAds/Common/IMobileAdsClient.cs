/*
 * Contract for initializing the mobile ads client with an app id string.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
