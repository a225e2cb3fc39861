// Plain stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements) and the LeadBolt wrapper.
// They show no ad; they print that one would be shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool isReady()
        {
            return initialized;
        }

        public static void Show()
        {
            Console.WriteLine("[ads] Unity Ads: an ad would be shown here");
        }
    }
}

public static class LeadBoltWrapper
{
    public static void LoadAlert()
    {
        Console.WriteLine("[ads] LeadBolt: an ad would be shown here");
    }
}
