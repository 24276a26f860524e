using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines the behavior of ad loaders capable of requesting various ad formats and configurations.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when a <c>NativeCustomTemplateAd</c> is received.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Occurs when an <c>AdLoader</c> fails to load a <c>NativeCustomTemplateAd</c>.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Loads an ad.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }

    /// <summary>
    /// Defines the behavior of custom native templates.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Read access to one loaded ad: text and image assets are fetched one key at a time.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes; turning them into a texture is up to the caller.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        /// <summary>
        /// Click and impression reporting go through the same client that supplied the assets.
        /// </summary>
        void PerformClick(string assetName);

        void RecordImpression();
    }
}
