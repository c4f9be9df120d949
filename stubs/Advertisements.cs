// Stand-in for Unity Ads: Show prints the placement and reports the ad as finished.
namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Unity Ads also has Skipped and Failed results; this stub has only Finished.
    /// </summary>
    public enum ShowResult { Finished }

    public class ShowOptions { public bool pause; public System.Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public enum DebugLevel { ERROR }

        public static bool isSupported = true, UnityDeveloperInternalTestMode, allowPrecache;
        public static DebugLevel debugLevel;
        static bool initialized;

        public static void Initialize(string appId, bool testMode) { initialized = true; }
        public static bool isReady(string placement) { return initialized; }

        public static void Show(string placement, ShowOptions options)
        {
            System.Console.WriteLine("Ad: " + placement);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
