// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No ad service is reached: each
// call prints what it was asked to do.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) { Console.WriteLine("unity ads initialized for " + gameId); }
        public static void Show() { Console.WriteLine("unity ad shown"); }
    }
}
