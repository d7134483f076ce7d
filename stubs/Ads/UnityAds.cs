// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ever ready; Show with a result
// callback answers ShowResult.Failed at once. Only the members NJAdScript uses.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId) { }
        public static bool IsReady() { return false; }
        public static bool IsReady(string placementId) { return false; }
        public static void Show() { }
        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(ShowResult.Failed);
        }
    }
}
