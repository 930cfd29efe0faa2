// Stand-in for the rewarded-video ad service (UnityEngine.Advertisements): no ads are fetched.
// Plainly, a video is ready and a shown video is watched to the end, unless the host or a test
// says there is none (videoReady) or how the viewer ends it (nextResult).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool videoReady = true;
        public static ShowResult nextResult = ShowResult.Finished;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized && videoReady;

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = IsReady(placementId) ? nextResult : ShowResult.Failed;
            Debug.Log("rewarded video " + placementId + ": " + result);
            options.resultCallback?.Invoke(result);
        }

        internal static void Reset()
        {
            videoReady = true;
            nextResult = ShowResult.Finished;
            isInitialized = false;
        }
    }
}
