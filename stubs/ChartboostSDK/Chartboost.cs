// Stand-in for the Chartboost ad SDK's calls: there is no ad network, so a request is logged and no
// ad shows.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name) => this.name = name;

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Debug.Log("Interstitial requested at " + location + ": no ad network, no ad shown");
    }
}
