// Stand-in for Unity's scene loading, Unity Ads, Unity IAP and Google Play Games, not the real ones.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped at the end of the frame, by the builder registered with Player.
        public static void LoadScene(string sceneName) { Player.LoadScene(sceneName); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // Always ready; no ad plays: each Show is listed in Player.Played and reports NextResult.
    public static class Advertisement
    {
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool IsReady() { return true; }
        public static bool IsReady(string placementId) { return true; }
        public static void Show() { Show("video", null); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Player.Played.Add("ad " + placementId);
            showOptions?.resultCallback?.Invoke(NextResult);
        }
    }
}

// Nothing is bought here: the namespace holds no service, only a marker that makes it exist.
namespace UnityEngine.Purchasing
{
    static class NothingIsSold { }
}

namespace GooglePlayGames
{
    // No player is signed in: every request is listed in Requests and its callback gets false.
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public readonly List<string> Requests = new List<string>();

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Requests.Add("increment " + achievementID + " " + steps);
            callback(false);
        }

        public void UnlockAchievement(string achievementID, Action<bool> callback)
        {
            Requests.Add("unlock " + achievementID);
            callback(false);
        }
    }
}
