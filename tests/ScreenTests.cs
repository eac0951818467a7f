// The start screen, the game buttons, the language buttons, and what every scene shares: the parental gate, the
// settings menu, switching games off, help, purchases, share and exit.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Each test builds its own Game in a using block, so each starts fresh and disposes it at the end.
/// The tests drive the scene through Do command strings and read its state through Game's static
/// helpers (Bool, Obj, Text, Clip, Sprite).
/// </summary>
public class ScreenTests
{
    [Fact]
    public void FirstStartSavesLevelOneAndShowsHelp()
    {
        using var game = new Game();
        // The level and the start count both read 1 after the very first construction, with
        // nothing passed in.
        Assert.Equal(1, PlayerPrefs.GetInt("Uroven_igri"));
        Assert.Equal(1, PlayerPrefs.GetInt("kolich_zapuskov"));
        Assert.True(Bool("Panel_spravka", "Esti"));
        Assert.DoesNotContain("ERROR", game.Log);
    }

    [Fact]
    public void FiftiethStartAsksForRatingUntilNever()
    {
        // Passing 48 for kolich_zapuskov puts the rating panel two starts away. It stays hidden on
        // this start and appears after the first Restart.
        using var game = new Game(("kolich_zapuskov", 48));
        Assert.False(Bool("Panel_osenki", "vihod"));
        game.Restart();
        Assert.True(Bool("Panel_osenki", "vihod"));
        // Button_pozje only closes the panel for now, so the next Restart asks again.
        // Button_nikogda stops the asking, and the stored count is then -11.
        game.Do("click Button_pozje");
        Assert.False(Bool("Panel_osenki", "vihod"));
        game.Restart();
        Assert.True(Bool("Panel_osenki", "vihod"));
        game.Do("click Button_nikogda");
        game.Restart();
        Assert.False(Bool("Panel_osenki", "vihod"));
        Assert.Equal(-11, PlayerPrefs.GetInt("kolich_zapuskov"));
    }

    [Fact]
    public void RateOpensTheStorePageAndStopsTheAsking()
    {
        using var game = new Game(("kolich_zapuskov", 60));
        // Do returns the log of the command, and a store link opened by Button_otsenit shows up
        // there as a URL line.
        Assert.Contains("URL: https://play.google.com/store/apps/details?id=com.example.lettersapp", game.Do("click Button_otsenit"));
        game.Restart();
        Assert.False(Bool("Panel_osenki", "vihod"));
    }

    [Fact]
    public void GameButtonsOpenTheirScenes()
    {
        using var game = new Game();
        // A bare click with no button name, followed by touches, is expected to report a missing
        // or wrong target in the log.
        Assert.Contains("missing or wrong", game.Do("click", "touch began x 3", "wait"));
        var log = game.Do("click go1");
        Assert.Equal("polet", Application.loadedLevelName);
        // The list ends with go1 again, so returning to polet from another game scene is checked
        // as well. The logs are joined so one ERROR check covers every scene change.
        foreach (var (button, scene) in new[] { ("go2", "shariki"), ("go3", "obuchalka"), ("go4", "ugadaika"), ("go5", "zapominalka"), ("go6", "pishem"), ("go1", "polet") })
        {
            log += game.Do("click " + button, "wait 1");
            Assert.Equal(scene, Application.loadedLevelName);
        }
        Assert.DoesNotContain("ERROR", log);
    }

    [Fact]
    public void LanguageButtonSetsTheLanguageAndReloads()
    {
        using var game = new Game();
        game.Do("click go6");
        // The reference is taken before the reload. Unity's bool conversion on a destroyed object
        // gives false, which shows that Pero was rebuilt.
        var pero = Obj("Pero");
        game.Do("click Button_eng", "wait 1");
        Assert.Equal("_eng", PlayerPrefs.GetString("yazik"));
        Assert.Equal("pishem", Application.loadedLevelName);
        Assert.False(pero);
        Assert.Same(Resources.Load("zvuki_tsifr_eng/1", typeof(AudioClip)), Obj("Main Camera").GetComponent<AudioSource>().clip);
        game.Restart();
        Assert.Equal("_eng", PlayerPrefs.GetString("yazik"));
        Assert.Equal("Learn the letters with us", Text("zastavka_text"));
        // The language panel is opened by setting its Animator flag directly. Clicking Button_rus
        // must both store _rus and clear that flag.
        Obj("Panel_yaziki").GetComponent<Animator>().SetBool("yaziki", true);
        game.Do("click Button_rus");
        Assert.False(Bool("Panel_yaziki", "yaziki"));
        Assert.Equal("_rus", PlayerPrefs.GetString("yazik"));
    }

    // Holds the settings button 3 s and answers the sum of the parental gate, rightly or not.
    static void Gate(Game game, bool right)
    {
        game.Do("press Button_nastroiki", "wait 3", "release Button_nastroiki");
        var sum = Regex.Match(Text("text_zadanie"), @"(\d+) X (\d+)").Groups;
        var product = (int.Parse(sum[1].Value) * int.Parse(sum[2].Value)).ToString();
        var button = Enumerable.Range(1, 4).First(k => (Text("Button" + k + "PanelProverkiDetei") == product) == right);
        game.Do("click Button" + button);
    }

    [Fact]
    public void ParentalGateOpensTheMenuOnlyAfterAHoldAndTheRightAnswer()
    {
        using var game = new Game();
        // A 2.5 s hold is below the 3 s that Gate uses. No gate opens, and the timer text is empty
        // after the release.
        game.Do("press Button_nastroiki", "wait 2.5", "release Button_nastroiki", "wait 1");
        Assert.False(Bool("PanelProverkiDetei", "vihodPanelProverkiDetei"));
        Assert.Equal("", Text("Text_taimera_menu"));
        // A wrong answer closes the gate without opening the menu. Only the right answer opens
        // Panel_menu.
        Gate(game, right: false);
        Assert.False(Bool("PanelProverkiDetei", "vihodPanelProverkiDetei"));
        Assert.False(Bool("Panel_menu", "vihod_menu"));
        Gate(game, right: true);
        Assert.False(Bool("PanelProverkiDetei", "vihodPanelProverkiDetei"));
        Assert.True(Bool("Panel_menu", "vihod_menu"));
    }

    [Fact]
    public void SoundMusicAndVibrationSwitchesAreKept()
    {
        using var game = new Game(("otkl_Vnimanie", 1));
        game.Do("click go4");
        Gate(game, right: true);
        game.Do("toggle vkl_zvuk", "toggle vkl_zvuk_fon", "toggle vikl_vibrator");
        Assert.Contains("Canvas: music muzika (muted)", game.Do("show"));
        // This picks a number whose label differs from the clip that Canvas holds, so the click is
        // a wrong answer. The shake is logged, but with vibration and sound switched off no
        // vibration or note may appear.
        var wrong = new[] { "1", "2", "3" }.First(n => n != Clip("Canvas"));
        var log = game.Do("click " + wrong, "wait 1.1");
        Assert.Contains(wrong + ": tryaska = True", log);
        Assert.DoesNotContain("(vibration)", log);
        Assert.DoesNotContain("♪", log);
        // After Restart the switches and the muted music must come back from storage. The
        // vibration switch is stored as 111.
        game.Restart();
        Assert.False(AudioListener.pause);
        Assert.Contains("Canvas: music muzika (muted)", game.Do("show"));
        Assert.True(Obj("vkl_zvuk_fon").GetComponent<Toggle>().isOn);
        Assert.True(Obj("vikl_vibrator").GetComponent<Toggle>().isOn);
        Assert.Equal(111, PlayerPrefs.GetInt("vkluchatel_vibratora"));
    }

    [Fact]
    public void RangeSwitchReloadsTheSceneWithLettersFromTheFirst()
    {
        using var game = new Game(("Uroven_igri", 2));
        game.Do("click go3");
        Gate(game, right: true);
        // Tsifra is captured before the menu closes and is expected to be destroyed by the reload.
        var tsifra = Obj("Tsifra");
        game.Do("toggle izmenit_diapazon_tsifr", "click Button_zakrit_menu", "wait 1");
        Assert.False(tsifra);
        Assert.Equal(ArabicSupport.ArabicFixer.Fix("ا - ج ح خ", false, false), Text("text_uchim_bukvi"));
        // With the range switched, one step left from the start shows 3. That value survives a
        // Restart.
        game.Do("click Button_lev");
        Assert.Equal("3", Sprite("Tsifra"));
        game.Restart();
        game.Do("click go3", "click Button_lev");
        Assert.Equal("3", Sprite("Tsifra"));
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(111, true)]
    public void LevelListAndPurchasesPanelShowTheLock(int purchase, bool open)
    {
        using var game = new Game(("flag_vkl_diapazon", purchase));
        // Before the gate the dropdown ignores input, so the level stays 1.
        Assert.Contains("(Dropdown_uroven does not respond)", game.Do("select Dropdown_uroven 5"));
        Assert.Equal(1, PlayerPrefs.GetInt("Uroven_igri"));
        Gate(game, right: true);
        Assert.Equal(open, Obj("Dropdown_uroven").GetComponent<Dropdown>().enabled);
        game.Do("select Dropdown_uroven 5", "click Button_zamok");
        // Index 5 in the dropdown gives level 6 when the 111 flag has opened it. With the flag at
        // 0, the level stays 1. Either way the lock button opens the purchase panel.
        Assert.Equal(open ? 6 : 1, PlayerPrefs.GetInt("Uroven_igri"));
        Assert.True(Bool("Panel_pokupki", "vihod_panel"));
        game.Do("click Button_zakrit_pokupki");
        Assert.False(Bool("Panel_pokupki", "vihod_panel"));
        Assert.Equal(open, Obj("Dropdown_uroven").GetComponent<Dropdown>().enabled);
        Assert.Equal(!open, Obj("Image_zamok").GetComponent<Image>().enabled);
        // A 3 s hold on Button_pokupki opens the purchase panel again.
        game.Do("press Button_pokupki", "wait 3", "release Button_pokupki");
        Assert.True(Bool("Panel_pokupki", "vihod_panel"));
    }

    [Fact]
    public void SwitchingGamesOffHidesTheirButtonsInEverySceneAndIsKept()
    {
        using var game = new Game();
        Gate(game, right: true);
        game.Do("click Button_otkluch_knopok", "toggle vkl_vikl_polet", "toggle vkl_vikl_obuchalku", "click Button_primenit");
        // Obj returns null for a button that is switched off. The check is repeated in shariki and
        // after Restart to show that the choice is kept.
        Assert.Null(Obj("go1"));
        Assert.Null(Obj("go3"));
        game.Do("click go2");
        Assert.Null(Obj("go1"));
        Assert.Null(Obj("go3"));
        Assert.NotNull(Obj("go4"));
        game.Restart();
        Assert.Null(Obj("go1"));
        Gate(game, right: true);
        game.Do("click Button_otkluch_knopok");
        // Reopening the switch panel shows the earlier choice still on.
        Assert.True(Obj("vkl_vikl_polet").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void HelpCanBeSwitchedOff()
    {
        using var game = new Game();
        game.Do("toggle Toggle", "click Button_horosho");
        Assert.False(Bool("Panel_spravka", "Esti"));
        game.Restart();
        Assert.False(Bool("Panel_spravka", "Esti"));
        Gate(game, right: true);
        game.Do("click Button_spravka");
        Assert.True(Bool("Panel_spravka", "Esti"));
        // When help is opened from the menu, it comes without the Toggle that switches it off.
        Assert.Null(Obj("Toggle"));
    }

    [Fact]
    public void ShareAfterAThreeSecondHold()
    {
        using var game = new Game();
        // A 2 s hold that is released shares nothing. At 3.1 s the share fires while the button is
        // still held, with no release.
        Assert.DoesNotContain("URL", game.Do("press Button_share", "wait 2", "release Button_share", "wait 2"));
        var url = game.Do("press Button_share", "wait 3.1").Split('\n').Single(l => l.StartsWith("URL: "));
        Assert.StartsWith("URL: mailto:?subject=", url);
        // The mailto link is percent-encoded, so it is decoded before its text is searched.
        var text = Uri.UnescapeDataString(url);
        Assert.Contains("Учим буквы вместе", text);
        Assert.Contains("https://play.google.com/store/apps/details?id=com.example.lettersapp", text);
    }

    [Fact]
    public void ExitSavesTheLanguageAndQuits()
    {
        using var game = new Game();
        game.Do("click go3", "click Button_eng");
        // The stored language is cleared before exit. Finding _eng again afterwards proves that
        // exit writes the language currently in use.
        PlayerPrefs.SetString("yazik", "");
        Gate(game, right: true);
        Assert.Contains("(the game quits)", game.Do("click Button_vihod"));
        Assert.True(Engine.quit);
        Assert.Equal("_eng", PlayerPrefs.GetString("yazik"));
    }
}
