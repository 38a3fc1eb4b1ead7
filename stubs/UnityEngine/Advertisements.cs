// Stand-in for the Unity Ads package, not Unity's code: no ad service is reached.
using System;

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// An ad is ready unless a test says otherwise; Show prints that an ad was shown and counts it.
    /// </summary>
    public static class Advertisement
    {
        public static bool ready = true;
        public static int shown;

        public static bool IsReady() => ready;

        public static void Show()
        {
            shown++;
            Console.WriteLine("Unity Ads: ad shown");
        }
    }
}
