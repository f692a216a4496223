/*
 * Plays the game through Program.Launch and Program.Do, checking active objects, prefs and logged
 * text. Engine, Time, PlayerPrefs and Console are static and shared by all tests. So every test
 * begins with its own Launch, which seeds prefs and swaps the console before Program.Launch resets
 * the clocks and reloads Menu.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    readonly StringWriter log = new();
    /// <summary>
    /// Built from bytes, each divided by 255, and compared with script colours field by field; Idle
    /// is white with alpha 0x68.
    /// </summary>
    static readonly Color Idle = new Color32(0xFF, 0xFF, 0xFF, 0x68), Cyan = new Color32(0, 255, 255, 150);

    /// <summary>
    /// DeleteAll empties the in-memory prefs after they load from any saved file, so only the
    /// seeded values count. An empty answer makes the popup's ReadLine return null, which matches
    /// no label and dismisses it.
    /// </summary>
    void Launch(int coins = 0, string answer = "", int character = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.SetInt("PlayerCharacter", character);
        Console.SetOut(log);
        Console.SetIn(new StringReader(answer));
        Program.Launch();
    }

    static void Do(params string[] lines) => Array.ForEach(lines, Program.Do);
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Find returns only active objects, so Get throws on a hidden name, and Shown is false for
    /// hidden and destroyed objects alike.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Color ColorOf(string name) => Get<Image>(name).color;
    static string TextOf(string name) => Get<TextMeshProUGUI>(name).text;

    [Fact]
    public void MenuPagesFadeTurnAndSave()
    {
        Launch();
        Assert.Equal(("ImageFade", 60), (Get<Animator>("Fade").playing, Application.targetFrameRate));
        Assert.True(Shown("Page1") && Shown("Next") && !Shown("Back"));
        Do("Next", "Next");
        Assert.True(Shown("Page3") && !Shown("Next"));
        // "wait 1" plus its closing frame is 60 frames; by then Fade is expected to be hidden.
        Do("Back", "wait 1");
        Assert.True(Shown("Page2") && !Shown("Page3") && Shown("Back") && Shown("Next") && !Shown("Fade"));
        Assert.Equal(1, PlayerPrefs.GetInt("SceneCount"));
    }

    [Fact]
    public void MenuPageEndsHoldAndRelaunchOpensSavedPage()
    {
        Launch();
        var menu = Get<MenuScript>("Menu");
        // Direct calls skip the buttons' checks, so Back on Page1 and Next on Page3 are expected
        // to change nothing. The second Program.Launch keeps the prefs and is expected to open the
        // saved page.
        menu.BackButtonSceneChange();
        Do("Next", "Next");
        menu.NextButtonSceneChange();
        Program.Launch();
        Assert.True(Shown("Page3") && !Shown("Page1"));
    }

    [Fact]
    public void CharacterSelectShowsSavedAndPicksByCoins()
    {
        // PlayerCharacter counts from 0, so 2 is Character3.
        Launch(150, character: 2);
        Assert.Equal((Color.white, Color.gray), (ColorOf("Character3"), ColorOf("Character1")));
        Do("Character2", "Character3");
        // With 150 coins, Character3 is expected to be refused: the pick stays 1 and the panel
        // shows 200.
        Assert.Equal((1, "200"), (PlayerPrefs.GetInt("PlayerCharacter"), TextOf("GoldPanel")));
        Assert.Equal((Color.white, Color.gray), (ColorOf("Character2"), ColorOf("Character3")));
        Do("Character1");
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCharacter"));
    }

    [Fact]
    public void FourthCharacterNeedsMoreThan300Coins()
    {
        // 300 coins must still refuse the fourth character; 301, set between clicks, is read at
        // the next click.
        Launch(300);
        Do("Character4");
        Assert.Equal("300", TextOf("GoldPanel"));
        PlayerPrefs.SetInt("Coins", 301);
        Do("Character4");
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerCharacter"));
    }

    [Fact]
    public void GoldErrorPanelShowsCoinsNeededAndCloses()
    {
        Launch();
        Do("Character2");
        Assert.Equal("100", TextOf("GoldPanel"));
        Do("GoldClose");
        Assert.False(Shown("GoldPanel"));
    }

    [Fact]
    public void ClickedButtonTurnsCyanAndOthersReset()
    {
        Launch(500);
        Assert.Equal(Idle, ColorOf("Level1"));
        Do("Level1", "Close", "Next", "Level2");
        Assert.Equal((Idle, Cyan), (ColorOf("Level1"), ColorOf("Level2")));
    }

    /// <summary>
    /// Nine digits with zero padding; anything above 100000000 shows the cap with a plus.
    /// </summary>
    [Theory]
    [InlineData(42, "000000042")]
    [InlineData(100000000, "100000000")]
    [InlineData(100000001, "100000000+")]
    public void CoinCounterShowsNineDigits(int coins, string shown)
    {
        Launch(coins);
        Assert.Equal(shown, TextOf("Coins"));
    }

    /// <summary>
    /// At 100 both locks show, at 101 only the third, and at 301 neither.
    /// </summary>
    [Theory]
    [InlineData(100, true, true)]
    [InlineData(101, false, true)]
    [InlineData(301, false, false)]
    public void LevelLocksShowUpToTheirCoins(int coins, bool second, bool third)
    {
        Launch(coins);
        Assert.Equal((second, second, third, third), (Shown("Lock2"), Shown("Lock2Background"), Shown("Lock3"), Shown("Lock3Background")));
    }

    [Theory]
    [InlineData("Rate", "rate us!!!")]
    [InlineData("No, Thanks", "rate us declined")]
    [InlineData("Later", "remind me later")]
    [InlineData("", "rate us dialog dismissed :(")]
    public void RateUsAnswerReachesItsListener(string answer, string logged)
    {
        Launch(answer: answer);
        Assert.Contains(logged, log.ToString());
        // The store line is expected only for the rate answer.
        Assert.Equal(answer == "Rate", log.ToString().Contains("market://"));
    }

    [Fact]
    public void RateUsNotAskedAfterTenSeconds()
    {
        Launch();
        // Home reloads Menu with game time past ten seconds. Splitting gives two pieces, so the
        // prompt appeared once, at launch.
        Do("Level1", "Play", "wait 11", "key Pause", "Home");
        Assert.Equal(2, log.ToString().Split("Cool game?").Length);
    }

    [Fact]
    public void LevelPanelSwingsAndPlayLoadsTheLevelButNotUnderItsLock()
    {
        Launch();
        Do("Level1");
        var board = Get<Transform>("Board");
        // Right after the click, the board is expected to be tilted back 90 degrees, and upright
        // half a second later.
        Assert.Equal(("Level1", -90f), (TextOf("Board"), board.localRotation.eulerAngles.x));
        Do("wait 0.5");
        Assert.Equal(0, board.localRotation.eulerAngles.x);
        // After Close, the panel must still show at 0.9 s and be gone 0.2 s later. With 0 coins
        // Lock2 covers Level2, so that click is refused.
        Do("Close", "wait 0.9");
        Assert.True(Shown("LevelPanel"));
        Do("wait 0.2", "Next", "Level2");
        Assert.False(Shown("LevelPanel"));
        Do("Back", "Level1", "Play");
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void CoinTouchAddsOneOnce()
    {
        Launch();
        // A count of 1 after two touches means the second touch added nothing.
        Do("Level1", "Play", "touch Player Coin1", "touch Player Coin1");
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.Contains("Sound Click", log.ToString());
        Assert.False(Shown("Coin1"));
    }

    [Fact]
    public void MinigunLastsTenSeconds()
    {
        Launch(character: 2);
        Do("Level1", "Play", "touch Player MiniGun");
        var player = Get<CharacterMovement>("Player");
        Assert.Equal((1, true, false), (player.GunNumber, player.Anim[2].GetBool("MiniGun"), Shown("MiniGunModel")));
        Do("wait 9");
        Assert.Equal(1, player.GunNumber);
        // The gun must hold at 9 s and be gone by 11 s, and a later touch must not rearm it.
        Do("wait 2", "touch Player MiniGun");
        Assert.Equal((0, false), (player.GunNumber, player.Anim[2].GetBool("MiniGun")));
        Do("wait 4");
        Assert.False(Shown("MiniGun"));
    }

    [Fact]
    public void PauseStopsGameTimeUntilResumed()
    {
        Launch();
        Do("Level1", "Play", "touch Player MiniGun");
        Assert.False(Shown("PausePanel"));
        // With timeScale 0 the wait adds only real time, so GunNumber is expected to stay 1.
        Do("key Pause", "wait 11");
        Assert.Equal((true, 0f, 1), (Shown("PausePanel"), Time.timeScale, Get<CharacterMovement>("Player").GunNumber));
        Do("Resume");
        Assert.Equal((false, 1f), (Shown("PausePanel"), Time.timeScale));
        Do("key Pause", "Home");
        Assert.Equal((true, 1f), (Shown("Page1"), Time.timeScale));
    }
}
