// Stand-in for the Unity engine's Ads module (UnityEngine.Advertisements): no ad network is reached,
// nothing is shown and nothing is paid; Show only logs the ad it would show.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Debug.Log("Advertisement.Show: Unity ad");
    }
}
