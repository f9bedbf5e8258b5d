/*
 * Tests of the game screen, scene 1. Each test loads it through the base class, which runs one
 * frame, then changes scores, keys, sign-in or site settings. It then runs more frames or calls
 * button methods directly, as a click would, and checks the shared static state: unlocks,
 * achievement dictionaries, time scale, cursor and the captured log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameScreenTests : GameTest
{
    [Fact]
    public void MilestonesUnlockForTheSignedInPlayerScoreAndGoldGuardedApart()
    {
        SignIn("ann");
        Load(1);
        Scores.MyScore = 2000;
        // The frame between the two raises fixes the order the assertion expects: the score's key
        // is recorded before the gold changes.
        Host.Frame();
        Scores.MyGold = 2000;
        Host.Frame();
        // Unlock records keys whether or not they are set up, and none are set up here, so the
        // list holds exactly the keys unlocked, in order.
        Assert.Equal(new[] { "ACHIEVEMENT_KEY_SHOOTER", "ACHIEVEMENT_KEY_COINS_2000" }, Playtomic.Achievements.Unlocks["pid-ann"]);
        Playtomic.Achievements.Unlocks.Clear();
        Scores.MyScore = 50;
        Scores.MyGold = 4000;
        // Three frames with unchanged totals must still give one entry each, since every unlock
        // adds an entry; score and gold are guarded apart.
        Host.Frame();
        Host.Frame();
        Host.Frame();
        Assert.Equal(new[] { "ACHIEVEMENT_KEY_FIRST_BLOOD", "ACHIEVEMENT_KEY_COINS_4000" }, Playtomic.Achievements.Unlocks["pid-ann"]);
    }

    [Fact]
    public void AchievementListSplitsUnlockedAndLocked()
    {
        Playtomic.Achievements.Add("Soldier", "ACHIEVEMENT_KEY_SOLDIER", "Score 250");
        Playtomic.Achievements.Add("Shield", "ACHIEVEMENT_KEY_SHIELD", "Score 750");
        SignIn("ann");
        Playtomic.Achievements.Unlock("pid-ann", "ACHIEVEMENT_KEY_SHIELD");
        Load(1);
        // Only the key unlocked for pid-ann puts its name on the unlocked side; both sides are
        // filled by the end of Load's frame.
        Assert.Equal(new[] { "Shield" }, CustomAchievementExample.UnLockedAchievements.Keys);
        Assert.Equal(new[] { "Soldier" }, CustomAchievementExample.LockedAchievements.Keys);
        Assert.Contains("UnLocked: Achievement Name <color=red> Shield</color>", Log);
        Assert.Equal(2, Idnet.User.Current.Achievements.Count);
    }

    [Fact]
    public void AchievementListWithNoneSetUpOrNobodySignedIn()
    {
        SignIn("ann");
        Load(1);
        Assert.Contains("Developer has not setup any achievements.", Log);
        Idnet.I.Logout(null);
        // With User.Current null, the test expects the NullReferenceException to be written to the
        // log rather than escape the call.
        CustomAchievementExample.CustomAchievements();
        Assert.Contains("NullReferenceException", Log);
    }

    [Fact]
    public void PauseAndResume()
    {
        Load(1);
        var pauseMenu = Find<PauseMenu>();
        // A press counts only in the next frame, which moves it into Input.Down and clears it when
        // the frame ends.
        Host.Press(KeyCode.P);
        Host.Frame();
        Assert.True(pauseMenu.PanelObj.activeSelf);
        Assert.Equal(0, Time.timeScale);
        pauseMenu.ResumeButtonPress();
        Assert.False(pauseMenu.PanelObj.activeSelf);
        Assert.Equal(1, Time.timeScale);
        pauseMenu.PauseMenuPress();
        Assert.True(pauseMenu.Pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ScoreShowsOnlyWhileLockTextIsActive()
    {
        Load(1);
        var lockText = Find<PauseMenu>().LockText;
        Scores.MyScore = 120;
        Host.Frame();
        Assert.Equal("Score: 120", lockText.text);
        // Only the Text's own object is hidden; the PauseMenu still updates each frame, yet the
        // text keeps the old score.
        lockText.gameObject.SetActive(false);
        Scores.MyScore = 130;
        Host.Frame();
        Assert.Equal("Score: 120", lockText.text);
    }

    [Fact]
    public void LKeyTogglesTheCursorLock()
    {
        Load(1);
        Host.Press(KeyCode.L);
        Host.Frame();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.Equal("Press L Unlock Mouse Cursor", Find<PauseMenu>().LockText.text);
        Host.Press(KeyCode.L);
        Host.Frame();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SponsorBadgeFollowsTheSponsorSite(bool sponsor)
    {
        Idnet.I.IsSponsor = sponsor;
        Load(1);
        var pauseMenu = Find<PauseMenu>();
        Host.Frame();
        // GetBool answers false for a name never set, so the false case also passes if nothing
        // sets the flag.
        Assert.Equal(sponsor, pauseMenu.Y8Obj.GetComponent<Animator>().GetBool("Protected"));
        Assert.Equal(sponsor, pauseMenu.Y8Obj2.GetComponent<Animator>().GetBool("Protected"));
    }

    [Fact]
    public void PauseMenuLinksOpenTheirAddresses()
    {
        Application.absoluteURL = "https://games.example.org/play/";
        Load(1);
        Find<PauseMenu>().MoreGamesButton();
        Find<PauseMenu>().IdNetButton();
        Assert.Contains("Opening http://www.y8.com/?utm_source=games.example.org&", Log);
        Assert.Contains("Opening https://www.id.net/", Log);
    }

    [Fact]
    public void RestartAndMainMenuLoadTheirScenesAndUnpause()
    {
        Load(1);
        Time.timeScale = 0;
        Find<PauseMenu>().RestartScore();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Find<PauseMenu>().MainMenuPress();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        // Single throws unless exactly one Ini exists, so the menu was rebuilt once.
        Find<Ini>();
    }

    [Fact]
    public void SubmitScorePostsAndShowsTheLeaderboardStayingPaused()
    {
        SignIn("ann");
        Scores.MyScore = 300;
        Load(1);
        Find<PauseMenu>().SubmitScore();
        Assert.Contains("Score posted", Log);
        Assert.Contains("Leaderboard LEADERBOARD", Log);
        Assert.Contains("1. ann 300", Log);
        // After a successful post the time scale stays 0: the game is left paused behind the
        // leaderboard.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SubmitScoreWithNobodySignedInFails()
    {
        Load(1);
        Find<PauseMenu>().SubmitScore();
        Assert.Contains("Posting score failed", Log);
        // With nobody signed in, PostHighscore calls back with an error, and the time scale stays
        // 1.
        Assert.Equal(1, Time.timeScale);
    }
}
