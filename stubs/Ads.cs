// Stand-in for the Chartboost and StartApp ad services: each call prints one line of what it was
// asked to do; no ad is cached, shown or counted.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost: cache interstitial at " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost: show interstitial at " + location + " (no ad shown)");
        }
    }
}

namespace StartApp
{
    public class AdSdk
    {
        public static readonly AdSdk Instance = new AdSdk();

        public void OnBackPressed()
        {
            Console.WriteLine("StartApp: back pressed");
        }
    }
}
