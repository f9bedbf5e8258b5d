// The start: does the engine's part for the scripts. It builds the two scenes in code, reads one
// action a line from standard input, runs one frame after each and prints a status line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            Application.absoluteURL = args[0];
        }
        // Some of the game's achievements, set up on the server as the developer does on id.net.
        Playtomic.Achievements.Add("The First Blood", "ACHIEVEMENT_KEY_FIRST_BLOOD", "Reach a score of 50");
        Playtomic.Achievements.Add("Soldier", "ACHIEVEMENT_KEY_SOLDIER", "Reach a score of 250");
        Playtomic.Achievements.Add("Earn 2000 coins", "ACHIEVEMENT_KEY_COINS_2000", "Collect 2000 coins");
        Host.BuildScene = BuildScene;
        SceneManager.LoadScene(0);
        // The first frame starts the menu before the player can act.
        var line = "";
        do
        {
            Act(line.Trim());
            Host.Frame();
            Console.WriteLine(Status());
        }
        while ((line = Console.ReadLine()) != null);
    }

    // Builds the objects of scene 0 (the start menu) or scene 1 (the game screen).
    public static void BuildScene(int index)
    {
        if (index == 0)
        {
            var menu = new GameObject("Menu").AddComponent<Ini>();
            menu.Txt = new GameObject("Txt").AddComponent<Text>();
            menu.Pro = Hidden("Pro");
            new GameObject("Check").AddComponent<Check>();
            return;
        }
        var pauseMenu = new GameObject("PauseMenu").AddComponent<PauseMenu>();
        pauseMenu.LockText = new GameObject("LockText").AddComponent<Text>();
        pauseMenu.PanelObj = Hidden("PanelObj");
        pauseMenu.Pause = Hidden("Pause");
        pauseMenu.Y8Obj = new GameObject("Y8Obj");
        pauseMenu.Y8Obj.AddComponent<Animator>();
        pauseMenu.Y8Obj2 = new GameObject("Y8Obj2");
        pauseMenu.Y8Obj2.AddComponent<Animator>();
        new GameObject("Achievements").AddComponent<AchivmentsNewBehaviourScript>();
        new GameObject("AchievementList").AddComponent<CustomAchievementExample>();
    }

    private static GameObject Hidden(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    private static void Act(string line)
    {
        var words = line.Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                return;
            case "key" when Enum.TryParse(argument, out KeyCode key):
                Host.Press(key);
                return;
            case "click":
                Click(argument);
                return;
            case "score" when int.TryParse(argument, out var score):
                Scores.MyScore = score;
                return;
            case "gold" when int.TryParse(argument, out var gold):
                Scores.MyGold = gold;
                return;
        }
        Console.WriteLine("Not understood: " + line);
    }

    // Calls a public method of the behaviour that has it, as a UI button would.
    private static void Click(string method)
    {
        foreach (var behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            var handler = behaviour.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (handler == null)
            {
                continue;
            }
            Host.Call(behaviour, method);
            return;
        }
        Console.WriteLine("Not understood: no button calls " + method);
    }

    private static string Status()
    {
        var names = UnityEngine.Object.FindObjectsOfType<GameObject>().Select(o => o.name);
        var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.IsActive())
            .Select(t => t.gameObject.name + "=\"" + t.text.Replace("\n", "\\n") + "\"");
        return "[scene " + SceneManager.GetActiveScene().buildIndex + ", timeScale " + Time.timeScale + ", cursor "
            + Cursor.lockState + "] " + string.Join(" ", names) + " | " + string.Join(" ", texts);
    }
}
