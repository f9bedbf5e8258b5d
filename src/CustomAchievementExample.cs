/*
 * Builds two static tables that map achievement names to descriptions, split by whether the
 * current Idnet user has unlocked each one, and logs them. Start initializes Idnet and runs the
 * refresh once. CustomAchievements clears the tables and the user's achievement list, then asks
 * Playtomic for the current player's achievements. The list callback fills everything and prints
 * the locked entries, then the unlocked ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomAchievementExample : MonoBehaviour
{
    /// <summary>
    /// Static, so its contents outlive this component and are shared by every caller of
    /// CustomAchievements.
    /// </summary>
    public static Dictionary<string, string> UnLockedAchievements = new Dictionary<string, string>();
    public static Dictionary<string, string> LockedAchievements = new Dictionary<string, string>();

    void Start() {

        Idnet.I.Initialize("YOUR_IDNET_APP_ID", false);
        CustomAchievements();

    }

    public static void CustomAchievements()
    {
        try
        {
            // If this call throws, the exception is logged and the Clear calls are skipped, so
            // both tables keep their previous contents.
            Idnet.I.RequireAppId();
            //Reset all stuff
            UnLockedAchievements.Clear();
            LockedAchievements.Clear();
            Idnet.User.Current.Achievements.Clear();
            var aOptions = new PAchievementOptions
            {
                playerid = Idnet.User.Current.Pid
            };
            Playtomic.Achievements.List(aOptions, (achievements, response) =>
            {
                Idnet.User.Current.Achievements = achievements;
                if (achievements.Count > 0)
                {
                    foreach (var achievement in achievements)
                    {
                        if (achievement.HasUserUnlocked)
                        {
                            // Dictionary.Add throws on a repeated key, so two achievements with
                            // the same name in one list stop the loop at the second one.
                            UnLockedAchievements.Add(achievement.achievement, achievement.description);
                        }
                        else
                        {
                            LockedAchievements.Add(achievement.achievement, achievement.description);
                        }
                    }
                }
                else
                {
                    Debug.Log("Developer has not setup any achievements.");
                }
                PrintLockedAchievements();
                PrintUnLockedAchievements();
            });
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
        }
    }

    private static void PrintLockedAchievements()
    {

        foreach (var entry in LockedAchievements)
        {
            // The heading is logged once per entry, so three locked achievements give six log
            // lines.
            Debug.Log("<color=cyan>Locked Achievements...</color> ");
            Debug.Log("Locked: Achievement Name <color=red> " + entry.Key + "</color>, Achievement Desc. <color=green>" + entry.Value + "</color>");
        }
    }

    private static void PrintUnLockedAchievements()
    {

        foreach (var entry in UnLockedAchievements)
        {
            Debug.Log("<color=cyan>Un-Locked Achievements...</color>  ");

            Debug.Log("UnLocked: Achievement Name <color=red> " + entry.Key + "</color>, Achievement Desc. <color=green>" + entry.Value + "</color>");
        }
    }

}
