// Stand-in for the id.net web SDK, which can't be had here: sign-in, site protection, save mode,
// highscores, the leaderboard window and achievement unlocks. Login signs in the player named by
// the environment variable IDNET_NICKNAME. Protection is a licence check: like a licence server's
// stand-in it always refuses (blacklisted). IsSponsor is false unless a test sets it.
using System;
using System.Collections.Generic;
using System.Linq;

public class Idnet
{
    public static readonly Idnet I = new Idnet();

    public enum GameMode
    {
        OnlineSave,
        LocalSave
    }

    public class User
    {
        public static User Current;
        public string Nickname;
        public string Pid;
        public List<PlayerAchievement> Achievements = new List<PlayerAchievement>();

        public static bool LoggedIn()
        {
            return Current != null;
        }
    }

    public class AchievementUnlocker
    {
        public readonly string Name;
        public readonly string Key;

        public AchievementUnlocker(string name, string key)
        {
            Name = name;
            Key = key;
        }
    }

    public class Highscore
    {
        public string Nickname;
        public int Points;
    }

    private string _appId;
    private readonly Dictionary<string, List<Highscore>> _tables = new Dictionary<string, List<Highscore>>();
    public GameMode CurrentMode;
    public bool IsSponsor;
    public bool IsBlacklisted { get; private set; }

    public void Initialize(string appId, bool debug)
    {
        _appId = appId;
    }

    public void RequireAppId()
    {
        if (string.IsNullOrEmpty(_appId))
        {
            throw new InvalidOperationException("id.net is not initialised with an app id");
        }
    }

    public void Login(Action<Exception> callback)
    {
        var nickname = Environment.GetEnvironmentVariable("IDNET_NICKNAME");
        if (string.IsNullOrEmpty(nickname))
        {
            callback(new Exception("Login window closed, nobody signed in"));
            return;
        }
        User.Current = new User { Nickname = nickname, Pid = "pid-" + nickname.ToLowerInvariant() };
        callback(null);
    }

    // Succeeds only while a player is still signed in from an earlier login.
    public void AutoLogin(Action<User, Exception> callback)
    {
        if (User.LoggedIn())
        {
            callback(User.Current, null);
        }
        else
        {
            callback(null, new Exception("No id.net session"));
        }
    }

    public void Logout(Action<Exception> callback)
    {
        User.Current = null;
        callback?.Invoke(null);
    }

    public void Protection(Action<Exception> callback)
    {
        IsBlacklisted = true;
        callback(null);
    }

    // Keeps the signed-in player's best points in the table and calls back with that entry.
    public void PostHighscore(int points, string table, Action<Highscore, Exception> callback)
    {
        if (!User.LoggedIn())
        {
            callback(null, new InvalidOperationException("Nobody is signed in"));
            return;
        }
        if (!_tables.ContainsKey(table))
        {
            _tables[table] = new List<Highscore>();
        }
        var entry = _tables[table].FirstOrDefault(h => h.Nickname == User.Current.Nickname);
        if (entry == null)
        {
            entry = new Highscore { Nickname = User.Current.Nickname, Points = points };
            _tables[table].Add(entry);
        }
        entry.Points = Math.Max(entry.Points, points);
        callback(entry, null);
    }

    // Stands for the leaderboard window: prints the table best first, then calls back as it closes.
    public void Leaderboard(string table, Action<List<Highscore>, Exception> callback)
    {
        _tables.TryGetValue(table, out var entries);
        var board = (entries ?? new List<Highscore>()).OrderByDescending(h => h.Points).ToList();
        Console.WriteLine("Leaderboard " + table);
        for (var i = 0; i < board.Count; i++)
        {
            Console.WriteLine((i + 1) + ". " + board[i].Nickname + " " + board[i].Points);
        }
        callback(board, null);
    }

    // Records the unlock for the signed-in player in the achievements store.
    public void UnlockAchievement(AchievementUnlocker unlocker, Action<Exception> callback)
    {
        if (!User.LoggedIn())
        {
            callback?.Invoke(new InvalidOperationException("Nobody is signed in"));
            return;
        }
        Playtomic.Achievements.Unlock(User.Current.Pid, unlocker.Key);
        callback?.Invoke(null);
    }
}
