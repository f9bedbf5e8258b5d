// Stand-in for the Playtomic achievements server behind id.net, which can't be had here: it keeps
// the achievements the developer set up (name, key, description) and each player id's unlocks.
using System;
using System.Collections.Generic;

public class PAchievementOptions
{
    public string playerid;
}

public class PlayerAchievement
{
    public string achievement;
    public string achievementkey;
    public string description;
    public bool HasUserUnlocked;
}

public class PResponse
{
}

namespace Playtomic
{
    public static class Achievements
    {
        // The achievements set up on the server; empty until the developer sets some up.
        public static readonly List<PlayerAchievement> SetUp = new List<PlayerAchievement>();

        // Each player id's unlocked keys, one entry per unlock.
        public static readonly Dictionary<string, List<string>> Unlocks = new Dictionary<string, List<string>>();

        public static void Add(string name, string key, string description)
        {
            SetUp.Add(new PlayerAchievement { achievement = name, achievementkey = key, description = description });
        }

        public static void Unlock(string playerid, string key)
        {
            if (!Unlocks.ContainsKey(playerid))
            {
                Unlocks[playerid] = new List<string>();
            }
            Unlocks[playerid].Add(key);
        }

        // Calls back with every set-up achievement, marked unlocked where options.playerid unlocked it.
        public static void List(PAchievementOptions options, Action<List<PlayerAchievement>, PResponse> callback)
        {
            Unlocks.TryGetValue(options.playerid, out var unlocked);
            var achievements = SetUp.ConvertAll(a => new PlayerAchievement
            {
                achievement = a.achievement,
                achievementkey = a.achievementkey,
                description = a.description,
                HasUserUnlocked = unlocked != null && unlocked.Contains(a.achievementkey)
            });
            callback(achievements, new PResponse());
        }
    }
}
