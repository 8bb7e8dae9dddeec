// Plain stand-in for the Unity Ads service: no ad is shown. IsReady answers Ready; Show records and logs.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool Ready = true;
        public static int Shown;

        public static bool IsReady()
        {
            return Ready;
        }

        public static void Show()
        {
            Shown++;
            Debug.Log("Unity Ads: ad shown");
        }
    }
}
