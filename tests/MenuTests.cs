/*
 * Tests of the start menu, scene 0: each loads it with one frame, then reads the greeting, the Pro
 * object and the log, presses keys or calls the button methods, including the save-mode buttons
 * that sign in and move to the game screen.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void GreetsThePlayerStillSignedInAndLogsTheSaveMode()
    {
        Idnet.I.CurrentMode = Idnet.GameMode.LocalSave;
        SignIn("ann");
        Load(0);
        Assert.Equal("Welcome,\n ann", Find<Ini>().Txt.text);
        // AutoLogin succeeds only because SignIn left User.Current set.
        Assert.Contains("Auto login success. Nickname ann", Log);
        Assert.Contains("LocalSave", Log);
    }

    [Fact]
    public void AutoLoginFailureLeavesTheGreetingUnchanged()
    {
        Load(0);
        Assert.Equal("", Find<Ini>().Txt.text);
        Assert.Contains("Autologin failed", Log);
    }

    [Fact]
    public void BlacklistedSiteShowsPro()
    {
        Load(0);
        // Protection always marks the site blacklisted, so Pro shows in every run.
        Assert.True(Find<Ini>().Pro.activeSelf);
        Assert.Contains("Website is blacklisted", Log);
    }

    [Fact]
    public void DeleteKeyLogsThePlayerOut()
    {
        SignIn("ann");
        Load(0);
        Host.Press(KeyCode.Delete);
        Host.Frame();
        Assert.False(Idnet.User.LoggedIn());
    }

    [Fact]
    public void MoreGamesOpensTheLinkWithThePageHost()
    {
        Application.absoluteURL = "https://games.example.org/play/";
        Load(0);
        Find<Ini>().MoreGamesButton();
        Assert.Contains("Opening http://www.y8.com/?utm_source=games.example.org&", Log);
    }

    [Fact]
    public void MoreGamesDoesNothingOnASponsorSiteAndThrowsWithNoPageAddress()
    {
        Load(0);
        var menu = Find<Ini>();
        // With the empty page address Reset leaves, the button throws UriFormatException; on a
        // sponsor site it opens nothing and doesn't throw.
        Assert.Throws<UriFormatException>(menu.MoreGamesButton);
        Idnet.I.IsSponsor = true;
        menu.MoreGamesButton();
        Assert.DoesNotContain("Opening", Log);
    }

    [Fact]
    public void IdNetButtonOpensIdNet()
    {
        Load(0);
        Find<Ini>().IdNetButton();
        Assert.Contains("Opening https://www.id.net/", Log);
    }

    [Theory]
    [InlineData(true, Idnet.GameMode.OnlineSave)]
    [InlineData(false, Idnet.GameMode.LocalSave)]
    public void ChoosingASaveModeSignsInAndLoadsTheGameKeepingCheck(bool online, Idnet.GameMode mode)
    {
        // Only the variable is set, not a login, so the save-mode button signs the player in
        // itself.
        Environment.SetEnvironmentVariable("IDNET_NICKNAME", "ann");
        Load(0);
        if (online)
        {
            Find<Ini>().Online();
        }
        else
        {
            Find<Ini>().Local();
        }
        Assert.True(Check.Ch);
        Assert.Equal(mode, Idnet.I.CurrentMode);
        Assert.Equal("ann", Idnet.User.Current.Nickname);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Ini>());
        // Scene 1 builds no Check, so the single Check found is the menu's, kept across the load,
        // while the Ini was destroyed.
        Find<Check>();
    }
}
