/*
 * Checks the main menu: its banner, music and hidden loading panel on opening, the play button's
 * interstitial, rollers and loading bar on the way to selection_scene, the store buttons, the four
 * answers of the exit dialog, and that the menu music lasts through a whole round as one object.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithBannerMusicAndHiddenLoadingPanel()
    {
        var game = new Session();
        // Printed holds everything since the Session was built, so what the menu printed while
        // opening is found without any Do.
        Assert.Contains("ad banner TopRight", game.Printed);
        Assert.Contains("AudioSource playing", game.Show("fashion bg"));
        Assert.Contains("loading: inactive", game.Show("loading"));
    }

    [Fact]
    public void PlayShowsTheLoadingPanelAndLoadsTheShapes()
    {
        var game = new Session();
        Assert.Contains("ad interstitial", game.Do("tap Play PlayButton\nwait 0.5"));
        Assert.Contains("AudioSource playing", game.Show("Clik_1"));
        Assert.Contains("loading: active", game.Show("loading"));
        game.Do("wait 1");
        foreach (var roller in new[] { "rol_2", "rol_3", "rol_4" })
        {
            // The NewLine keeps a nonzero turn such as "turned 0.5" from matching; only a roller
            // left at exactly 0 fails.
            Assert.DoesNotContain("turned 0" + Environment.NewLine, game.Show(roller));
        }
        // After 1.5 seconds of waiting the fill lies between 0.29 and 0.31; the scene loads within
        // four seconds more.
        Assert.InRange(GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.29f, 0.31f);
        Assert.Contains("scene selection_scene", game.Do("wait 4"));
    }

    [Theory]
    [InlineData("tap RateUs RateUs", "open https://play.google.com/store/apps/details?id=com.example.princesstailorfreegames")]
    [InlineData("tap MoreGames MoreGames", "open https://play.google.com/store/apps/developer?id=Sample+Studio")]
    public void StorePagesOpenWithTheClick(string tap, string page)
    {
        var game = new Session();
        Assert.Contains(page, game.Do(tap));
        Assert.Contains("AudioSource playing", game.Show("Clik_1"));
    }

    [Fact]
    public void ExitDialogOpensOnEscapeAndItsButtonsAnswer()
    {
        var game = new Session();
        // Answer 3 prints nthng and closes the dialog, which Escape then reopens.
        Assert.Contains("nthng", game.Do("tap Close exit_btns 3"));
        Assert.Contains("exit: inactive", game.Show("exit"));
        game.Do("key Escape");
        Assert.Contains("exit: active", game.Show("exit"));
        // Each answer prints its word first, then opens its store page or quits.
        Assert.Contains("rate" + Environment.NewLine + "open https://play.google.com/store/apps/details?id=com.example.tailorgame", game.Do("tap Rate exit_btns 1"));
        Assert.Contains("more" + Environment.NewLine + "open https://play.google.com/store/apps/developer?id=Example+Studio", game.Do("tap More exit_btns 4"));
        Assert.Contains("no" + Environment.NewLine + "quit", game.Do("tap No exit_btns 2"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ExitButtonOutsideOneToFourDoesNothing()
    {
        var game = new Session();
        // Answer 9 prints nothing, leaves the dialog active and does not quit.
        Assert.Equal("", game.Do("tap Other exit_btns 9"));
        Assert.Contains("exit: active", game.Show("exit"));
        Assert.False(Engine.quit);
    }

    [Fact]
    public void MenuMusicPlaysOverTheScenesAndStaysOne()
    {
        var game = new Session();
        foreach (var scene in new[] { "selection_scene", "Selection_of_color", "Pressing_scene", "Cutting_scene", "stiching_scene", "texture and belt scene", "dress_up", "MainMenu" })
        {
            // Reach keeps going on the same Session, so each scene is checked in turn as the round
            // loads it.
            Assert.Contains("AudioSource playing", game.Reach(scene).Do("wait 1\nshow fashion bg"));
        }
        // Back in the menu after a full round there must be one music object holding one
        // BgSoundScript.
        var music = Assert.Single(Engine.objects, o => o.name == "fashion bg");
        Assert.Single(music.GetComponents<BgSoundScript>());
    }
}
