// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network: once initialized with an id,
// every placement is ready and a shown ad finishes at once.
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
        static string GameId = string.Empty;

        public static void Initialize(string _GameId) { GameId = _GameId ?? string.Empty; }

        public static bool IsReady(string _Placement) { return GameId.Length > 0; }

        public static void Show() { Show(null, null); }

        public static void Show(string _Placement, ShowOptions _Options)
        {
            bool _Ready = IsReady(_Placement);
            Debug.Log(_Ready ? "Unity Ads shows " + (_Placement ?? "video") : "Unity Ads: not ready");
            _Options?.resultCallback?.Invoke(_Ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
