// The six games, played through the example's commands.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameTests
{
    static List<GameObject> All(string name) => Engine.Objects().Where(g => g.name == name).ToList();
    static string Letter(GameObject g) => Sprite(g.transform.GetChild(0).gameObject);
    static Object Load(string path) => Resources.Load(path, typeof(Sprite));

    /// <summary>
    /// Waits up to 300 steps of 0.1 s (30 s of game time), then fails if the condition still does
    /// not hold.
    /// </summary>
    static void Until(Game game, System.Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++) game.Do("wait 0.1");
        Assert.True(done());
    }

    [Fact]
    public void ObuchalkaShowsTheLevelsLetterWithItsPictureAndName()
    {
        using var game = new Game(("Uroven_igri", 2));
        var log = game.Do("click go3", "wait 0.6");
        Assert.Equal("4", Sprite("Tsifra"));
        Assert.Same(Load("kartinki/4"), Obj("Image_kartinka").GetComponent<Image>().sprite);
        Assert.Equal("\uFE90\uFEE0\uFECC\uFE9B", Text("text_nazvanie_kartinki"));
        Assert.Same(Resources.Load("nazvaniya_kartinok/4", typeof(AudioClip)), Obj("Camera").GetComponent<AudioSource>().clip);
        Assert.Contains("♪ Camera: 4", log);
    }

    [Fact]
    public void ObuchalkaNextAndPreviousWrapInsideTheRangeWithTheAttentionPanelAtTheEnd()
    {
        using var game = new Game();
        game.Do("click go3", "click Button_prav", "click Button_prav");
        Assert.Equal("3", Sprite("Tsifra"));
        Assert.False(Bool("PanelVnimanie", "Vihod"));
        game.Do("click Button_prav");
        Assert.Equal("1", Sprite("Tsifra"));
        Assert.Equal("\uFEAA\uFEB3\uFE83", Text("text_nazvanie_kartinki"));
        Assert.True(Bool("PanelVnimanie", "Vihod"));
        game.Do("toggle otkl_Vnimanie", "click Button_horosho_vnimanie", "click Button_lev");
        Assert.Equal("3", Sprite("Tsifra"));
        Assert.False(Bool("PanelVnimanie", "Vihod"));
        Assert.Equal(1, PlayerPrefs.GetInt("otkl_Vnimanie"));
    }

    /// <summary>
    /// With named true, picks a rocket carrying the letter shown in zvezda; with named false, one
    /// carrying another letter. Gives null when there is none.
    /// </summary>
    static GameObject Rocket(bool named) => All("raketa(Clone)").FirstOrDefault(r => (Letter(r) == Sprite("zvezda")) == named);

    [Fact]
    public void PoletPraisesAndRemovesTheRightRocketAndShakesAWrongOne()
    {
        using var game = new Game();
        game.Do("click go1");
        // A GameObject converts to false when it is null or destroyed, as checked at the end of
        // this test.
        Until(game, () => Rocket(true) && Rocket(false));
        GameObject right = Rocket(true), wrong = Rocket(false);
        Assert.Matches("♪ Canvas: molodes\\d", game.Do("click " + Ref(right)));
        Assert.True(right.GetComponent<Animator>().GetBool("perevorot"));
        // The explosion appears at the rocket, 50 units nearer the camera on z.
        Assert.Equal(right.transform.position + new Vector3(0, 0, -50), Obj("vzriv(Clone)").transform.position);
        var log = game.Do("click " + Ref(wrong), "wait 0.6");
        Assert.Contains("♪ Canvas: nea", log);
        Assert.Contains("raketa(Clone): tryaska = True", log);
        Assert.False(right);
        Assert.True(wrong);
    }

    [Fact]
    public void PoletNamesANewLetterAfterFiveRightRockets()
    {
        using var game = new Game();
        game.Do("click go1");
        var first = Sprite("zvezda");
        for (int i = 0; i < 5; i++)
        {
            Until(game, () => Rocket(true));
            Assert.Equal(first, Sprite("zvezda"));
            game.Do("click " + Ref(Rocket(true)), "wait 0.6");
        }
        Assert.NotEqual(first, Sprite("zvezda"));
        game.Do("wait 1.5");
        Assert.Equal(Sprite("zvezda"), Clip("Canvas"));
    }

    [Fact]
    public void PoletRemovesARocketThatLeavesTheTop()
    {
        using var game = new Game();
        game.Do("click go1", "wait 0.1");
        var rocket = All("raketa(Clone)").First();
        // A rocket still flies after 17 s and is gone by 20 s.
        game.Do("wait 17");
        Assert.True(rocket);
        game.Do("wait 3");
        Assert.False(rocket);
    }

    [Fact]
    public void SharikiRoundOfSevenBalloonsEndsWithPraiseSaluteAndANewRound()
    {
        using var game = new Game();
        // Reseeding after the constructor's seed 7 affects only the draws made from here on.
        UnityEngine.Random.InitState(2); // a first round that has more than seven balloons of the named letter to change
        game.Do("click go2");
        var named = Sprite("zvezda");
        var balloons = All("bukva");
        Assert.Equal(20, balloons.Count);
        var right = balloons.Where(b => Sprite(b) == named).ToList();
        Assert.Equal(7, right.Count);
        var sharik = Obj("Groop_Sharik").GetComponent<shariki_start>().clon_sharika;
        // The balloon arrays are indexed from 1 to 20.
        for (int k = 1; k <= 20; k++) Assert.Equal(Letter(sharik[k]), dlya_save.shariki_vibor_tsifri[k].ToString());
        var log = "";
        foreach (var b in right) log += game.Do("click " + Ref(b), "wait 0.6");
        Assert.Equal(7, Regex.Matches(log, "♪ Canvas: buh").Count);
        Assert.Contains("♪ Canvas: " + named, log);
        Assert.DoesNotContain("ERROR", log);
        Assert.Matches("♪ Canvas: molodes\\d", game.Do("wait 1"));
        Assert.NotNull(Obj("salut(Clone)"));
        Assert.Empty(All("bukva"));
        game.Do("wait 2.2");
        Assert.Equal(7, All("bukva").Count(b => Sprite(b) == Sprite("zvezda")));
        Assert.Equal(20, All("bukva").Count);
    }

    [Fact]
    public void SharikiWrongBalloonShakesAndARightOnePopsOnlyAfterTheLastBurst()
    {
        using var game = new Game();
        game.Do("click go2", "wait 1.1");
        var named = Sprite("zvezda");
        var log = game.Do("click " + Ref(All("bukva").First(b => Sprite(b) != named)));
        Assert.Contains("♪ Canvas: nea", log);
        Assert.Contains("sharik(Clone): tryaska = True", log);
        var right = All("bukva").Where(b => Sprite(b) == named).Take(2).ToList();
        game.Do("click " + Ref(right[0]));
        // While the first balloon is bursting, clicking a second right one does not pop it.
        Assert.DoesNotContain("buh", game.Do("click " + Ref(right[1])));
        game.Do("wait 0.6");
        Assert.False(right[0]);
        Assert.True(right[1]);
        Assert.Equal(1, dlya_save.kol_lopnuvshih);
    }

    [Fact]
    public void SharikiResetReturnsToTheFirstLetters()
    {
        using var game = new Game(("Uroven_igri", 3));
        game.Do("click go2");
        // Level 3 plays letters 8 to 11; after the reset, only 1 to 3.
        Assert.All(All("bukva"), b => Assert.InRange(int.Parse(Sprite(b)), 8, 11));
        game.Do("click Button_sbros");
        Assert.Equal(20, All("bukva").Count);
        Assert.All(All("bukva"), b => Assert.InRange(int.Parse(Sprite(b)), 1, 3));
        Assert.Equal(ArabicSupport.ArabicFixer.Fix("ا ب ت", false, false), Text("text_uchim_bukvi"));
    }

    // Drags x from where it is onto the outline.
    static string Drag(Game game, string outline)
    {
        Vector3 from = Obj("x").transform.position, to = Obj(outline).transform.position;
        return game.Do($"touch began {from.x} {from.y}", $"touch moved {to.x} {to.y}", $"touch ended {to.x} {to.y}");
    }

    static string Outline(bool own) => new[] { "1", "2", "3" }.First(n => !Filled(n) && (Sprite(n) == Sprite("x")) == own);
    /// <summary>
    /// An outline counts as filled once its sprite is the Bukvi picture of its own letter.
    /// </summary>
    static bool Filled(string n) => Obj(n).GetComponent<Image>().sprite == Load("Bukvi/" + Sprite(n));

    [Fact]
    public void ZapominalkaFillsTheOutlineOfTheDraggedLetterOnly()
    {
        using var game = new Game();
        game.Do("click go5", "wait 1.1");
        var letter = Sprite("x");
        Assert.Equal(letter, Clip("Canvas"));
        var colours = Obj("Canvas").GetComponent<zapominalka>().tsvet_dlya_bukvi;
        // Gives colour k a red value of k, so the filled outline's red shows which colour was
        // used.
        for (byte k = 1; k <= 3; k++) colours[k].r = k;
        string own = Outline(true), other = Outline(false);
        Assert.DoesNotContain("chik", Drag(game, other));
        Assert.False(Filled(other));
        Assert.Contains("♪ Canvas: chik", Drag(game, own));
        Assert.True(Filled(own));
        Assert.Equal(255, Obj(own).GetComponent<Image>().color.a);
        // The outline of letter n takes colour n.
        Assert.Equal(letter, Obj(own).GetComponent<Image>().color.r.ToString());
        Assert.NotEqual(letter, Sprite("x"));
        // After a right drop, x returns to its start at 960, 250 with a new letter.
        Assert.Equal(new Vector3(960, 250, 0), Obj("x").transform.position);
    }

    [Fact]
    public void ZapominalkaPraisesThreeFilledOutlinesAndGivesANewTask()
    {
        using var game = new Game();
        game.Do("click go5", "wait 1.1");
        Drag(game, Outline(true));
        Drag(game, Outline(true));
        Assert.Matches("♪ Canvas: molodes\\d", Drag(game, Outline(true)));
        Assert.NotNull(Obj("salut(Clone)"));
        Assert.False(Obj("x").GetComponent<Image>().enabled);
        game.Do("wait 0.6");
        Assert.True(Obj("x").GetComponent<Image>().enabled);
        Assert.All(new[] { "1", "2", "3" }, n => Assert.False(Filled(n)));
    }

    // Clicks the letter that was named, then waits for the next naming.
    static string Answer(Game game, bool right = true)
    {
        var named = Clip("Canvas");
        // The first of 1 to 3 that is not the named letter.
        var wrong = Enumerable.Range(1, 3).Select(n => n.ToString()).First(n => n != named);
        return game.Do("click " + (right ? named : wrong), "wait 1.1");
    }

    [Fact]
    public void UgadaikaNamesTheNextLetterAfterTheRightOne()
    {
        using var game = new Game();
        // Button_horosho_vnimanie closes the attention panel; tests that save otkl_Vnimanie as 1
        // skip it.
        game.Do("click go4", "click Button_horosho_vnimanie", "wait 1.1");
        var first = Clip("Canvas");
        var log = game.Do("click " + first);
        Assert.Equal(Obj(first).transform.position, Obj("vzriv(Clone)").transform.position);
        log += game.Do("wait 1.1");
        Assert.Matches($"♪ Canvas: molodes\\d\n{first}: perevorot = True", log);
        Assert.Contains("♪ Canvas: naidi", log);
        Assert.NotEqual(first, Clip("Canvas"));
    }

    [Fact]
    public void UgadaikaStartsOverAfterTwoMistakes()
    {
        using var game = new Game(("otkl_Vnimanie", 1));
        game.Do("click go4", "wait 1.1");
        var named = Clip("Canvas");
        var log = Answer(game, right: false);
        Assert.Contains("♪ Canvas: nea", log);
        Assert.DoesNotContain("poprobui", log);
        // One mistake repeats the same letter without poprobui. The second starts over and clears
        // the mistake count.
        Assert.Equal(named, Clip("Canvas"));
        Assert.Contains("♪ Canvas: poprobui", Answer(game, right: false) + game.Do("wait 1"));
        Assert.Equal(0, Obj("Canvas").GetComponent<ugadaika_start>().kol_nepravelnih);
    }

    /// <summary>
    /// Level 4 is the last without the purchase: it stays 4 and shows the other text. Flag 111 lets
    /// it open level 5.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 2, "ТЫ ОТКРЫЛ НОВЫЕ БУКВЫ: ")]
    [InlineData(4, 0, 4, "ТЫ ВЫУЧИЛ БУКВЫ: ")]
    [InlineData(4, 111, 5, "ТЫ ОТКРЫЛ НОВЫЕ БУКВЫ: ")]
    public void UgadaikaFinishingALevelOpensTheNextOneUpToThePurchase(int level, int purchase, int next, string text)
    {
        using var game = new Game(("otkl_Vnimanie", 1), ("Uroven_igri", level), ("flag_vkl_diapazon", purchase));
        game.Do("click go4", "wait 1.1");
        // Letter 16's first child is shown only without the purchase.
        Assert.Equal(purchase == 0, Obj("16").transform.GetChild(0).GetComponent<Image>().enabled);
        int letters = Obj("Canvas").GetComponent<ugadaika_start>().diapazon_kones;
        for (int i = 0; i < letters; i++) Answer(game);
        Assert.True(Bool("Panel_novii_uroven", "Esti"));
        Assert.StartsWith(text, Text("text_novii_uroven"));
        Assert.Equal(next, PlayerPrefs.GetInt("Uroven_igri"));
        // The last letter of the level becomes fully opaque; locked letters keep alpha 50, as
        // after the reset below.
        Assert.Equal(255, Obj(letters.ToString()).GetComponent<Image>().color.a);
        game.Do("click Button_zakrit_novii_uroven", "wait 1.1");
        Assert.InRange(int.Parse(Clip("Canvas")), 1, Obj("Canvas").GetComponent<ugadaika_start>().diapazon_kones);
    }

    [Fact]
    public void UgadaikaResetReturnsToLevelOne()
    {
        using var game = new Game(("otkl_Vnimanie", 1), ("Uroven_igri", 3));
        game.Do("click go4", "click Button_sbros", "wait 1.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Uroven_igri"));
        Assert.Equal(50, Obj("4").GetComponent<Image>().color.a);
        Assert.InRange(int.Parse(Clip("Canvas")), 1, 3);
    }

    static int Points => Obj("Pero").GetComponent<LineRenderer>().points.Count;
    static bool Shown(string name) => Obj(name).GetComponent<Image>().enabled;

    [Fact]
    public void PishemTracingEachStrokeCompletesTheLetterWithPraise()
    {
        using var game = new Game();
        game.Do("click go6", "click Button_prav", "wait 1.1");
        Assert.Equal("2", Clip("Main Camera"));
        // The press and one move along the stroke give two line points.
        game.Do("mouse down 300 540", "mouse move 400 540");
        Assert.Equal(2, Points);
        var log = game.Do("mouse move 500 540", "mouse up 500 540");
        Assert.DoesNotContain("molodes", log);
        Assert.True(Shown("krug_2_2"));
        Assert.False(Shown("krug_2_0"));
        // Praise comes with the next mouse down after the last stroke, not on mouse up.
        Assert.Matches("♪ Main Camera: molodes\\d", game.Do("mouse down 700 540"));
        Assert.False(Shown("krug_2_2"));
    }

    [Fact]
    public void PishemLineStopsOffTheStrokeUntilItComesBack()
    {
        using var game = new Game();
        // The move to y 800 is off the stroke, so the line stops at two points. The later move to
        // 450 is not added either.
        game.Do("click go6", "mouse down 300 540", "mouse move 400 540", "mouse move 400 800", "mouse move 450 540");
        Assert.Equal(2, Points);
        // Coming back at 403, near where the line stopped, resumes drawing.
        game.Do("mouse move 403 540", "mouse move 450 540");
        Assert.Equal(4, Points);
        Assert.Matches("molodes", game.Do("mouse move 500 540"));
    }

    [Fact]
    public void PishemNextPreviousAndErase()
    {
        using var game = new Game();
        // Previous from letter 1 wraps to letter 3.
        game.Do("click go6", "click Button_lev");
        Assert.True(Shown("Image_3_chast_2"));
        Assert.False(Shown("Image_1_chast_0"));
        game.Do("click Button_prav");
        Assert.True(Shown("Image_1_chast_0"));
        Assert.False(Shown("Image_3_chast_0"));
        game.Do("mouse down 300 540", "mouse move 400 540", "mouse up 400 540");
        // Erasing clears the line and shows the first circle again, so tracing restarts from the
        // first stroke.
        game.Do("click Button_steret");
        Assert.Equal(0, Points);
        Assert.True(Shown("krug_1_0"));
        Assert.Matches("molodes", game.Do("mouse down 300 540", "mouse move 400 540", "mouse move 500 540"));
    }
}
