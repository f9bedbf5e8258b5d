using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state (Idnet.I, Scores, Time, Check.Ch).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as a new run of the game: nothing loaded, nobody signed in, the log captured.
// Scenes are built by the example, as in the game.
public abstract class GameTest : IDisposable
{
    private readonly TextWriter _console = Console.Out;
    private readonly StringWriter _log = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        Host.BuildScene = Program.BuildScene;
        Environment.SetEnvironmentVariable("IDNET_NICKNAME", null);
        Idnet.User.Current = null;
        Idnet.I.IsSponsor = false;
        Playtomic.Achievements.SetUp.Clear();
        Playtomic.Achievements.Unlocks.Clear();
        Scores.MyScore = 0;
        Scores.MyGold = 0;
        Check.Ch = false;
        Console.SetOut(_log);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
    }

    protected string Log => _log.ToString();

    protected static void SignIn(string nickname)
    {
        Environment.SetEnvironmentVariable("IDNET_NICKNAME", nickname);
        Idnet.I.Login(e => { });
    }

    // Loads the scene and runs its first frame.
    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    protected static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single();
    }
}
