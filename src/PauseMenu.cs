/*
 * Runs the in-game pause, score and cursor controls. A protection check at start records whether
 * the game is on a sponsor site. Update copies that flag to the two Animators' "Protected"
 * parameter every frame, shows the live score in LockText, opens the pause panel on P and toggles
 * cursor lock on L. Pausing sets Time.timeScale to 0, and resume, restart and main menu set it
 * back to 1. Score submission posts to the "LEADERBOARD" board and then opens it.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public Text LockText;
    public GameObject PanelObj;
    private bool anim;
    public GameObject Y8Obj;
    public GameObject Y8Obj2;
    public GameObject Pause;

    [DllImport("__Internal")]
    private static extern void openWindow(string url);

    private void Start()
    {
        Idnet.I.Protection((protectionException) =>
        {
            if (protectionException == null)
            {
                if (Idnet.I.IsSponsor)
                {
                    anim = true;
                    Debug.Log("Game is running on Y8's network.");
                }
            }
        });
    }

    public void PauseMenuPress()
    {
        Pause.SetActive(true);
        Time.timeScale = 0;
    }

    public void MoreGamesButton() {
		if (Idnet.I.IsSponsor) { return; }
		Application.OpenURL("http://www.y8.com/?utm_source=" + ResolvePageHost() + "&utm_medium=g_iglogo&utm_campaign=defender_of_tower_attack_of_war_machines");
    }

    public string ResolvePageHost()
    {
        var uri = new Uri(Application.absoluteURL);
        return uri.Host;
    }

    public void IdNetButton() {
        Application.OpenURL("https://www.id.net/");
    }

    private void Update()
    {
        // Setting the parameter every frame means the sponsor result takes effect whenever the
        // protection callback sets anim, even if that happens after Start.
        Y8Obj.GetComponent<Animator>().SetBool("Protected", anim);
        Y8Obj2.GetComponent<Animator>().SetBool("Protected", anim);
        if (LockText.IsActive())
        {
            LockText.text = "Score: " + Scores.MyScore;
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            PanelObj.SetActive(true);
            Time.timeScale = 0;
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            LockCursor();
        }
    }

    /// <summary>
    /// True while this script holds the cursor locked. LockCursor flips it on each L press.
    /// </summary>
    private bool _isCursorLocked;

    private void LockCursor()
    {
        if (!_isCursorLocked)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            _isCursorLocked = true;
            LockText.text = "Press L Unlock Mouse Cursor";
        }
        else if (_isCursorLocked)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            _isCursorLocked = false;
            LockText.text = "To Aim/Shoot well,Press 'L' to Lock Mouse Cursor";
        }
    }

    public void ResumeButtonPress()
    {
        Time.timeScale = 1;
        PanelObj.SetActive(false);

    }

    public void RestartScore()
    {
        // Time.timeScale is global and survives a scene load, so it is reset first or the reloaded
        // scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);

    }

    public void SubmitScore()
    {

        Idnet.I.PostHighscore(Scores.MyScore, "LEADERBOARD", (score, postHighscoreException) =>
        {
            if (postHighscoreException == null)
            {
                Debug.Log("Score posted");
                Idnet.I.Leaderboard("LEADERBOARD", (leaderboard, leaderboardException) =>
                {
                    Debug.Log("Leaderboard Gui window closed");

                    // The game stays paused at time scale 0 after the leaderboard window closes.
                    Time.timeScale = 0;
                });
            }
            else
            {
                Debug.Log("Posting score failed " + postHighscoreException);
            }
        });
    }

    public void MainMenuPress()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
