// Stand-in for Google Play Games: the platform of one local player, with achievements, leaderboards and a saved game.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool refuseSignIn = Environment.GetEnvironmentVariable("GPG_SIGN_IN") == "refuse";
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        public Dictionary<string, long> scores = new Dictionary<string, long>();
        Dictionary<string, int> steps = new Dictionary<string, int>();
        HashSet<string> unlocked = new HashSet<string>();
        PlayGamesLocalUser user = new PlayGamesLocalUser();
        SavedGameClient savedGame;

        public PlayGamesPlatform()
        {
            savedGame = new SavedGameClient(user);
        }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            Instance = new PlayGamesPlatform();
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public SavedGameClient SavedGame
        {
            get { return savedGame; }
        }

        public void SignOut()
        {
            user.authenticated = false;
            Debug.Log("Google Play Games: signed out");
        }

        public Achievement GetAchievement(string id)
        {
            Achievement a = new Achievement();
            a.IsUnlocked = unlocked.Contains(id);
            steps.TryGetValue(id, out a.CurrentSteps);
            return a;
        }

        public void UnlockAchievement(string id, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            unlocked.Add(id);
            Debug.Log("Google Play Games: achievement unlocked " + id);
            callback(true);
        }

        public void IncrementAchievement(string id, int numSteps, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            int current;
            steps.TryGetValue(id, out current);
            current += numSteps;
            steps[id] = current;
            Debug.Log("Google Play Games: achievement " + id + " at " + current + " steps");
            if (unlocked.Add(id))
            {
                Debug.Log("Google Play Games: achievement unlocked " + id);
            }
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            long best;
            if (!scores.TryGetValue(board, out best) || score > best)
            {
                scores[board] = score;
            }
            Debug.Log("Google Play Games: score " + score + " on " + board + " (best " + scores[board] + ")");
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Google Play Games: achievements UI, unlocked: " + string.Join(", ", unlocked));
        }

        public void ShowLeaderboardUI()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, long> s in scores)
            {
                lines.Add(s.Key + " = " + s.Value);
            }
            Debug.Log("Google Play Games: leaderboard UI: " + string.Join(", ", lines));
        }
    }
}
