// Stand-in for the Chartboost SDK (ChartboostSDK). No ad service is reached: each call prints
// what it was asked to do.
using System;

namespace ChartboostSDK
{
    public static class CBLocation
    {
        public const string Default = "Default";
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(string location) { Console.WriteLine("chartboost interstitial cached at " + location); }
        public static void showInterstitial(string location) { Console.WriteLine("chartboost interstitial shown at " + location); }
    }
}
