// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad service, so no ad is ever ready
// unless a test's own call makes one ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;
        public static bool isShowing { get; private set; }
        public static void Initialize(string gameId, bool testMode) { }
        public static bool IsReady() { return ready; }
        public static void Show()
        {
            isShowing = ready;
            ready = false;
        }
        // for tests only
        public static void MakeReadyForTest(bool value)
        {
            ready = value;
            isShowing = false;
        }
    }
}
