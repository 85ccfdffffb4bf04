// Plain stand-in for Unity's ad service (UnityEngine.Advertisements): no ad is ever ready, and
// Show shows nothing.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { return false; }
        public static void Show() { }
    }
}
