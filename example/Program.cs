// The start: it builds the scenes' objects in code and runs a frame after each line typed.
using System;
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Launch registers the scene builders and loads Menu. Do turns each typed line into a click, a
/// touch, the Pause key, a wait or a listing, then runs one frame. Buttons is the only state of its
/// own, and each builder rebuilds it.
/// </summary>
public static class Program
{
    // The loaded scene's buttons: when each can be clicked, and what its onClick calls
    static readonly Dictionary<string, (Func<bool> CanClick, Action Click)> Buttons = new();

    /// <summary>
    /// A popup that reads the console during a frame takes the next line before Do sees it.
    /// </summary>
    public static void Main()
    {
        Launch();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>
    /// The three levels share one builder. Resetting the clocks and timeScale lets a second call
    /// start game time at 0, even after a pause stopped it; frameCount is kept.
    /// </summary>
    public static void Launch()
    {
        SceneManager.Builders["Menu"] = BuildMenu;
        SceneManager.Builders["Level1"] = SceneManager.Builders["Level2"] = SceneManager.Builders["Level3"] = BuildLevel;
        Time.time = Time.realtimeSinceStartup = 0;
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
        // LoadScene sends only Awake and OnEnable, so Start and the first Update run in this
        // frame, before any command.
        Engine.Frame();
    }

    /// <summary>
    /// A known button that can't be clicked now falls through the other checks to the message.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ');
        if (Buttons.TryGetValue(line, out var button) && button.CanClick())
        {
            button.Click();
        }
        else if (words.Length == 3 && words[0] == "touch" && GameObject.Find(words[1]) is GameObject a && GameObject.Find(words[2]) is GameObject b)
        {
            // Find skips hidden objects, and Touch also needs both colliders enabled.
            Engine.Touch(a, b);
        }
        else if (line == "key Pause")
        {
            // The key is down only in the frame run at the end of this call; Frame's increment
            // after Update releases it.
            CF2Input.Press(KeyCode.Pause);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
        {
            // The line's own frame is the last
            for (int frame = 1; frame < seconds * 60; frame++)
            {
                // "wait 1" runs frames 1 to 59 here, and the closing frame makes 60, one second.
                // While paused, only real time advances. A wait of 0 still runs the closing frame.
                Engine.Frame();
            }
        }
        else if (line == "show")
        {
            Show();
        }
        else
        {
            // No frame runs, so an unrecognised line takes no time.
            Console.WriteLine($"Can't do \"{line}\" now");
            return;
        }
        Engine.Frame();
    }

    // Each active object with its colour, text, set Animator flags and turn
    static void Show()
    {
        foreach (GameObject obj in Engine.Objects.Where(o => o.activeSelf))
        {
            Vector3 rotation = obj.transform.localRotation.eulerAngles;
            object[] parts =
            {
                obj.name,
                obj.GetComponent<Image>()?.color,
                obj.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text ? $"\"{text.text}\"" : null,
                string.Join(" ", obj.GetComponent<Animator>()?.flags.Where(f => f.Value).Select(f => f.Key) ?? []),
                rotation.Equals(default(Vector3)) ? null : "rotation " + rotation
            };
            // A null part interpolates to an empty string, so missing components, an Animator with
            // no set flags and a zero rotation are dropped.
            Console.WriteLine(string.Join(", ", parts.Where(p => $"{p}" != "")));
        }
    }

    // Clickable while its holder is active and no cover shows over it
    static void Button(string name, GameObject holder, Action click, GameObject cover = null)
    {
        // Read at each click. With no cover, null != true holds, so Level1 depends only on Page1,
        // while Level2 also needs Lock2 hidden.
        Buttons[name] = (() => holder.activeSelf && cover?.activeSelf != true, click);
    }

    /// <summary>
    /// Scripts on objects still active after the build get Awake and OnEnable. LevelPanel's scripts
    /// get OnEnable only when a click turns the panel on.
    /// </summary>
    static void BuildMenu()
    {
        Buttons.Clear();
        var menu = new GameObject("Menu").AddComponent<MenuScript>();
        menu.ImageFade = new GameObject("Fade");
        menu.Anim = menu.ImageFade.AddComponent<Animator>();
        menu.Scenes = new[] { new GameObject("Page1"), new GameObject("Page2"), new GameObject("Page3") };
        menu.BackButton = new GameObject("Back");
        menu.NextButton = new GameObject("Next");
        Button("Back", menu.BackButton, menu.BackButtonSceneChange);
        Button("Next", menu.NextButton, menu.NextButtonSceneChange);

        var coins = new GameObject("Coins");
        coins.AddComponent<CoinManager>().Coins = coins.AddComponent<TextMeshProUGUI>();

        var locks = menu.gameObject.AddComponent<LevelsUnlock>();
        locks.SecondLevelUnlock = new GameObject("Lock2");
        locks.BgSecondImage = new GameObject("Lock2Background");
        locks.ThirdLevelUnlock = new GameObject("Lock3");
        locks.BgThirdImage = new GameObject("Lock3Background");

        var gold = menu.gameObject.AddComponent<CloseGoldErrorPanel>();
        gold.CloseGoldPanel = new GameObject("GoldPanel");
        gold.CoinsNeededText = gold.CloseGoldPanel.AddComponent<TextMeshProUGUI>();
        gold.CloseGoldPanel.SetActive(false);
        Button("GoldClose", gold.CloseGoldPanel, gold.CloseGoldPanelFunction);

        var characters = menu.gameObject.AddComponent<AllCharacters>();
        characters.CloseGoldErrorObject = menu.gameObject;
        Action[] picks = { characters.FirstCharacter, characters.SecondCharacter, characters.ThirdCharacter, characters.FourthCharacter };
        characters.CharactersImages = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            var image = new GameObject("Character" + (i + 1));
            characters.CharactersImages[i] = image.AddComponent<Image>();
            Button(image.name, image, picks[i]);
        }

        var panel = new GameObject("LevelPanel").AddComponent<iTweenFadeOn>();
        panel.ChildObject = new GameObject("Board");
        // Added before the transform is first read, this RectTransform becomes Board's transform.
        panel.ChildObject.AddComponent<RectTransform>();
        panel.text = panel.ChildObject.AddComponent<TextMeshProUGUI>();
        panel.gameObject.SetActive(false);
        Button("Play", panel.gameObject, panel.LevelName);
        Button("Close", panel.gameObject, panel.CloseGameObject);

        GameObject[] covers = { null, locks.SecondLevelUnlock, locks.ThirdLevelUnlock };
        for (int i = 0; i < 3; i++)
        {
            // Declared inside the loop, name and color are fresh each pass, so each lambda uses
            // its own.
            string name = "Level" + (i + 1);
            var level = new GameObject(name) { tag = "Button" };
            level.AddComponent<Image>();
            var color = level.AddComponent<ChangeColorOfButton>();
            // The board text is set before SetActive sends OnEnable to the panel's scripts.
            Button(name, menu.Scenes[i], () =>
            {
                color.ClickButtonChangeColor();
                panel.TextofLevel(name);
                panel.gameObject.SetActive(true);
            }, covers[i]);
        }

        menu.gameObject.AddComponent<MNSReview>();
    }

    /// <summary>
    /// Player, the coins and MiniGun get colliders because Touch needs an enabled one on each side.
    /// </summary>
    static void BuildLevel()
    {
        Buttons.Clear();
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SphereCollider>();
        player.AddComponent<PlayerCoinTouch>().ClickSound = new AudioClip { name = "Click" };
        var movement = player.AddComponent<CharacterMovement>();
        movement.Anim = Enumerable.Range(1, 4).Select(i => new GameObject("Character" + i).AddComponent<Animator>()).ToArray();
        for (int i = 1; i <= 3; i++)
        {
            new GameObject("Coin" + i) { tag = "Coin" }.AddComponent<SphereCollider>();
        }

        var gun = new GameObject("MiniGun").AddComponent<GunChangeForTenSecs>();
        gun.Collider = gun.gameObject.AddComponent<SphereCollider>();
        gun.PlayerGunChange = movement;
        gun.AllUselessObjects = new[] { new GameObject("MiniGunModel") };

        var pause = new GameObject("Pause").AddComponent<PauseManager>();
        pause.PausePanel = new GameObject("PausePanel");
        // PausePanel starts active, and these two buttons check its state at each click.
        Button("Resume", pause.PausePanel, pause.Play);
        Button("Home", pause.PausePanel, pause.GotoHome);
    }
}
