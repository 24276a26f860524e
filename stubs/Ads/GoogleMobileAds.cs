// Stand-in for the Google Mobile Ads SDK's missing Api types (GoogleMobileAds.Api). No ad service
// is reached: each call prints what it was asked to do and keeps the state its callers read.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public bool childDirected { get; private set; }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder TagForChildDirectedTreatment(bool value) { request.childDirected = value; return this; }
            public AdRequest Build() { return request; }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        public readonly string adUnitId;
        public bool shown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Console.WriteLine("admob banner " + adUnitId + " created at " + position);
        }

        public void LoadAd(AdRequest request) { shown = true; Console.WriteLine("admob banner loaded, child-directed " + request.childDirected); }
        public void Show() { shown = true; Console.WriteLine("admob banner shown"); }
        public void Hide() { shown = false; Console.WriteLine("admob banner hidden"); }
    }

    public class InterstitialAd
    {
        public readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        /// <summary>
        /// Loading completes at once here, with no request and no load or failure events, unlike
        /// the SDK, where an ad loads asynchronously and IsLoaded stays false until it arrives.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("admob interstitial " + adUnitId + " loaded"); }
        public bool IsLoaded() { return loaded; }
        public void Show() { loaded = false; Console.WriteLine("admob interstitial shown"); }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }
}
