// Stand-in for Google Play Games: the platform of one local player, with achievements, leaderboards and a saved game.
// The player's unlocks, steps and best scores are kept in a file in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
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
        /// <summary>
        /// What the game's console setup holds: the steps that unlock each incremental achievement,
        /// and the boards where less is better.
        /// </summary>
        public static Dictionary<string, int> totalSteps = new Dictionary<string, int>();
        public static HashSet<string> lowerIsBetter = new HashSet<string>();
        public static PlayGamesPlatform Instance { get; private set; }

        public Dictionary<string, long> scores = new Dictionary<string, long>();
        Dictionary<string, int> steps = new Dictionary<string, int>();
        HashSet<string> unlocked = new HashSet<string>();
        PlayGamesLocalUser user = new PlayGamesLocalUser();
        SavedGameClient savedGame;

        public PlayGamesPlatform()
        {
            savedGame = new SavedGameClient(user);
            if (File.Exists(StatePath()))
            {
                foreach (string line in File.ReadAllLines(StatePath()))
                {
                    string[] parts = line.Split('\t');
                    if (parts[0] == "unlocked")
                    {
                        unlocked.Add(parts[1]);
                    }
                    else if (parts[0] == "steps")
                    {
                        steps[parts[1]] = int.Parse(parts[2]);
                    }
                    else
                    {
                        scores[parts[1]] = long.Parse(parts[2]);
                    }
                }
            }
        }

        static string StatePath()
        {
            return Application.persistentDataPath + "/gpg_player.txt";
        }

        void Keep()
        {
            List<string> lines = new List<string>();
            foreach (string id in unlocked)
            {
                lines.Add("unlocked\t" + id);
            }
            foreach (KeyValuePair<string, int> s in steps)
            {
                lines.Add("steps\t" + s.Key + "\t" + s.Value);
            }
            foreach (KeyValuePair<string, long> s in scores)
            {
                lines.Add("score\t" + s.Key + "\t" + s.Value);
            }
            File.WriteAllLines(StatePath(), lines);
        }

        /// <summary>
        /// The configuration is ignored and saved games work regardless; the plug-in opens saved
        /// games only when the configuration was built with EnableSavedGames.
        /// </summary>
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
            Keep();
            Debug.Log("Google Play Games: achievement unlocked " + id);
            callback(true);
        }

        /// <summary>
        /// The callback runs at once inside the call, and an id missing from totalSteps fails; the
        /// plug-in reports asynchronously and takes the total from the achievement set up on its
        /// console.
        /// </summary>
        public void IncrementAchievement(string id, int numSteps, Action<bool> callback)
        {
            int total;
            if (!user.authenticated || !totalSteps.TryGetValue(id, out total))
            {
                callback(false);
                return;
            }
            int current;
            steps.TryGetValue(id, out current);
            current += numSteps;
            steps[id] = current;
            Debug.Log("Google Play Games: achievement " + id + " at " + current + " of " + total + " steps");
            if (current >= total && unlocked.Add(id))
            {
                Debug.Log("Google Play Games: achievement unlocked " + id);
            }
            Keep();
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
            if (!scores.TryGetValue(board, out best) || (lowerIsBetter.Contains(board) ? score < best : score > best))
            {
                scores[board] = score;
                Keep();
            }
            Debug.Log("Google Play Games: score " + score + " on " + board + " (best " + scores[board] + ")");
            callback(true);
        }

        /// <summary>
        /// Only logs the unlocked ids; the plug-in opens its own achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Debug.Log("Google Play Games: achievements UI, unlocked: " + string.Join(", ", unlocked));
        }

        /// <summary>
        /// Only logs each board's kept best; the plug-in opens its leaderboard screen.
        /// </summary>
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
