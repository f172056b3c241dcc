// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network. An ad shows at once and
// reports what the viewer did: Finished, unless the host or a test sets nextResult first.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult nextResult = ShowResult.Finished;

        public static string gameId { get; internal set; }

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Debug.Log("Unity Ads initialized gameId=" + gameId + " testMode=" + testMode);
        }

        public static bool IsReady(string placementId) => !string.IsNullOrEmpty(gameId);

        public static void Show(string placementId, ShowOptions options)
        {
            var result = nextResult;
            nextResult = ShowResult.Finished;
            Debug.Log("Unity Ads showed " + placementId + ": " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
