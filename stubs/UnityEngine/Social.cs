// A plain stand-in for the Unity engine's Social API (the sign-in, leaderboard and achievement
// service), not the service: nobody signs in, and every report is kept for the host and answered false.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Holds nothing: main_menu only names the namespace.</summary>
    public class GameCenterPlatform { }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated => false;
            public void Authenticate(Action<bool> callback) => callback(false);
        }

        /// <summary>Host-only: every (id, value) reported, progress and scores alike.</summary>
        public static readonly List<(string id, double value)> reports = new List<(string, double)>();
        /// <summary>Host-only: the screens asked for ("leaderboard", "achievements").</summary>
        public static readonly List<string> shown = new List<string>();

        public static ILocalUser localUser { get; } = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { reports.Add((achievementID, progress)); callback(false); }
        public static void ReportScore(long score, string board, Action<bool> callback) { reports.Add((board, score)); callback(false); }
        public static void ShowLeaderboardUI() => shown.Add("leaderboard");
        public static void ShowAchievementsUI() => shown.Add("achievements");
        internal static void Clear() { reports.Clear(); shown.Clear(); }
    }
}
