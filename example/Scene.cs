// The start does Unity's part on the stand-in in stubs/: it builds the game's scene from the game's own
// classes with the links that the Unity scene's inspector holds (pictures and sounds are blank named
// placeholders), turns typed clicks into the buttons' calls and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the built scene's components for Show and maps typed click names to the screen, control
/// and call that each click needs. Build must run before Click or Show, because both read the
/// fields that Build fills.
/// </summary>
public class Scene
{
    // Each beast, in the order of Battling.Start's health list, with its moves and their animations
    static readonly Type[][] BeastParts =
    {
        new[] { typeof(DapperWoodchuck), typeof(DWCWaterGun), typeof(DapperWoodChucksWaterGun), typeof(DWCSpitWood), typeof(DapperWoodChuckWoodSpit), typeof(DWCEatWood), typeof(DapperWoodChuckWoodHeal) },
        new[] { typeof(HauntedSkunks), typeof(HSAttacksWithGhost), typeof(HauntedSkunksHaunting), typeof(HSScratch), typeof(HauntedSkunkScratch), typeof(HSStink), typeof(HauntedSkunkStink) },
        new[] { typeof(JumpyWombats), typeof(JWLeap), typeof(JumpyWombatLeap), typeof(JWBite), typeof(JumpyWombatBite), typeof(JWDig), typeof(JumpyWombatDig) },
        new[] { typeof(LazyApes), typeof(LAPunchyFist), typeof(LazyApePunchyFist), typeof(LAStoneToss), typeof(LazyApeStoneToss), typeof(LABananaBreak), typeof(LazyApeBananaBreak) },
        new[] { typeof(PerplexedParakeets), typeof(PPPeck), typeof(PerplexedParakeetPeck), typeof(PPPerplexion), typeof(PerplexedParakeetPerplexion), typeof(PPSpeedSpit), typeof(PerplexedParakeetSeedSpit) },
        new[] { typeof(SpicyBull), typeof(SPFireSpit), typeof(SpicyBullFireSpit), typeof(SPChargingHorn), typeof(SpicyBullHornCharge), typeof(SPCampFire), typeof(SpicyBullCampfire) },
        new[] { typeof(TipsyFoxes), typeof(TFSoaringSake), typeof(TipsyFoxSoaringSake), typeof(TFSmirnoffScratch), typeof(TipsyFoxSmirnoffScratch), typeof(TFCuringCasamigos), typeof(TipsyFoxCuringCasamigos) },
    };
    /// <summary>
    /// Index i here matches Screens[i]. Build hands them to the ScreenChanger in this order (0
    /// intro, 1 fighter, 2 stage, 3 battle, 4 end), and Show uses the same fixed indexes.
    /// </summary>
    static readonly string[] ScreenNames = { "intro", "fighter", "stage", "battle", "end" };

    public Game Game;
    public Battling Battling;
    public ScreenChanger ScreenChanger;
    public FighterSelection FighterSelection;
    public StageSelector StageSelector;
    public EndScreen EndScreen;
    public Sounds Sounds;
    public CanvasGroup[] Screens;
    /// <summary>
    /// Keyed by the trimmed typed line. Besides the fixed names, Build adds "fighter 0" to "fighter
    /// 6" and "stage 0" to "stage 2".
    /// </summary>
    Dictionary<string, (CanvasGroup Screen, Button Control, Action Call)> clicks;

    public static Scene Build()
    {
        // Clears the engine's object list, coroutines, pending destroys and time before any object
        // is made, because each new GameObject adds itself to that list as it is constructed.
        EngineLoop.NewScene();
        var scene = new Scene();
        var game = new GameObject("Game");
        // Tagged so that GameObject.FindWithTag("Game") returns this object.
        game.tag = "Game";
        Game g = scene.Game = game.AddComponent<Game>();
        Battling b = scene.Battling = game.AddComponent<Battling>();
        ScreenChanger sc = scene.ScreenChanger = game.AddComponent<ScreenChanger>();
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        // Camera.main finds the camera by the MainCamera tag, and ScreenToWorldPoint adds a screen
        // point's z to this -10.
        camera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

        // Each screen is its own object with a RectTransform, named after its entry, such as
        // "intro screen".
        scene.Screens = ScreenNames.Select(name => UI<CanvasGroup>(name + " screen")).ToArray();
        // WithSound puts an AudioSource on the object ahead of the component, so each of these
        // four components shares its object with one AudioSource.
        Sounds sounds = scene.Sounds = WithSound<Sounds>(new GameObject("Sounds"));
        // FighterSelection, StageSelector and EndScreen sit on screens 1, 2 and 4, sharing those
        // objects with their CanvasGroups.
        FighterSelection f = scene.FighterSelection = WithSound<FighterSelection>(scene.Screens[1].gameObject);
        StageSelector s = scene.StageSelector = WithSound<StageSelector>(scene.Screens[2].gameObject);
        EndScreen e = scene.EndScreen = WithSound<EndScreen>(scene.Screens[4].gameObject);
        AudioClip click = Clip("button click");
        // One sprite per beast, in BeastParts order and named after the beast's class. The same
        // list goes to FighterSelection.Beasts and EndScreen.BeastsImageList, so index i is the
        // same beast in both.
        List<Sprite> beastPictures = BeastParts.Select(parts => Picture(parts[0].Name)).ToList();

        sc.IntoCanvasGroup = scene.Screens[0];
        sc.CharacterCanvasGroup = scene.Screens[1];
        sc.StageCanvasGroup = scene.Screens[2];
        sc.BattleUI = scene.Screens[3];
        sc.EndCanvasGroup = scene.Screens[4];
        sc.Battling = b;
        sounds.buttonClicked = click;
        sounds.backgroundMusic = Clip("background music");
        sounds.moveSelect = Clip("move select");
        sounds.womBatExplosion = Clip("wombat explosion");
        g.ScreenChanger = sc;
        g.FighterSelection = f;
        g.StageSelector = s;
        g.Battling = b;
        g.Sounds = sounds;

        f.Game = g;
        f.ScreenChanger = sc;
        f.Battling = b;
        f.Beasts = beastPictures;
        f.buttonClicked = click;
        f.player1Display = Picture("choose player 1");
        f.player2Display = Picture("choose player 2");
        f.selectedSpritePlayer1 = UI<Image>("player 1 choice");
        // The choice images start on the placeholder pictures, so Show prints "choose player 1"
        // and "choose player 2" until something replaces them.
        f.selectedSpritePlayer1.sprite = f.player1Display;
        f.selectedSpritePlayer2 = UI<Image>("player 2 choice");
        f.selectedSpritePlayer2.sprite = f.player2Display;

        s.ScreenChanger = sc;
        s.buttonClicked = click;
        s.BattlefieldImage = new GameObject("battlefield").AddComponent<SpriteRenderer>();
        s.StageImages = new List<Sprite> { Picture("stage 1"), Picture("stage 2"), Picture("stage 3") };
        // One toggle per stage picture, named after it, such as "stage 1 toggle".
        s.StageToggles = s.StageImages.Select(stage => UI<Toggle>(stage.name + " toggle")).ToList();
        // The third toggle starts on. The stage button starts not interactable, so a typed "fight"
        // prints "nothing happens" until the button is made interactable.
        s.StageToggles[2].isOn = true;
        s.StageButton = UI<Button>("stage button");
        s.StageButton.interactable = false;

        // One prefab per BeastParts row, in the same order as beastPictures.
        b.BeastsList = BeastParts.Select(Prefab).ToList();
        // Two slots, index 0 for player 1 and 1 for player 2, matching playerMaxHealth and
        // HealthBars. Show reads both slots while the battle screen shows.
        b.PlayerList = new List<Beasts> { null, null };
        b.playerMaxHealth = new List<int> { 0, 0 };
        b.MoveButtons = new List<GameObject>();
        // Makes "move 1" to "move 3". Each button gets an Image for its colour and a child text
        // for the move's name, which Show reaches through GetComponentInChildren.
        for (int i = 1; i <= 3; i++)
        {
            Button button = UI<Button>("move " + i);
            button.gameObject.AddComponent<Image>();
            UI<TextMeshProUGUI>("move " + i + " name").transform.parent = button.transform;
            b.MoveButtons.Add(button.gameObject);
        }
        b.HealthBars = new List<Image> { UI<Image>("player 1 health"), UI<Image>("player 2 health") };
        b.BattlePanel = UI<Image>("battle panel");
        b.EndScreen = e;
        b.ScreenChanger = sc;
        b.Sounds = sounds;

        e.FighterSelection = f;
        e.Game = g;
        e.BeastsImageList = beastPictures;
        e.VictoryTrumpets = Clip("victory trumpets");
        e.WinnerImage = UI<Image>("winner");

        // The buttons' calls; those that play no sound of their own play the click, as their scene does
        scene.clicks = new Dictionary<string, (CanvasGroup, Button, Action)>
        {
            // Each entry holds the screen that must show, the control that must be interactable,
            // or null for none, and the call. Only "fight" and the move clicks name a control.
            ["start"] = (scene.Screens[0], null, () => { sounds.PlayButtonClickedSound(); sc.ChangeIntoToCharacter(); }),
            ["next"] = (scene.Screens[1], null, () => { sounds.PlayButtonClickedSound(); f.TryToGoToNextScreen(); }),
            ["fight"] = (scene.Screens[2], s.StageButton, () => { sounds.PlayButtonClickedSound(); s.GoToBattleField(); }),
            ["move 1"] = (scene.Screens[3], b.MoveButtons[0].GetComponent<Button>(), b.Move1),
            ["move 2"] = (scene.Screens[3], b.MoveButtons[1].GetComponent<Button>(), b.Move2),
            ["move 3"] = (scene.Screens[3], b.MoveButtons[2].GetComponent<Button>(), b.Move3),
            ["again"] = (scene.Screens[4], null, () => { sounds.PlayButtonClickedSound(); e.OnButtonClicked(); }),
        };
        // One click per beast row, "fighter 0" to "fighter 6", all on the fighter screen.
        for (int i = 0; i < BeastParts.Length; i++)
        {
            // Copies the index so that each lambda keeps its own value. A for loop's variable is
            // shared across iterations, so capturing i would give every lambda 7.
            int n = i;
            scene.clicks["fighter " + n] = (scene.Screens[1], null, () => f.OnButtonClicked(n));
        }
        // Stage clicks count from 0 while the toggle names count from 1, so typed "stage 0" is the
        // toggle named "stage 1 toggle".
        for (int i = 0; i < s.StageToggles.Count; i++)
        {
            int n = i;
            // The toggles' group leaves only the clicked one on
            scene.clicks["stage " + n] = (scene.Screens[2], null, () => { s.StageToggles.ForEach(toggle => toggle.isOn = toggle == s.StageToggles[n]); s.OnButtonPressed(n); });
        }
        return scene;
    }

    // A click reaches a control only while its screen shows and takes clicks, and the control does too
    public void Click(string line)
    {
        // Any unknown name, a screen with alpha 0, a screen that takes no clicks, or a control
        // that is not interactable stops here, and no frame runs.
        if (!clicks.TryGetValue(line.Trim(), out var click) || click.Screen.alpha == 0 || !click.Screen.interactable || (click.Control != null && !click.Control.interactable))
        {
            Console.WriteLine("nothing happens");
            return;
        }
        click.Call();
        // Runs frames until no coroutine, pending Destroy or unstarted behaviour is left, so the
        // screen printed next shows the state after any animation has finished.
        EngineLoop.RunUntilIdle();
        Console.WriteLine(Show());
    }

    public string Show()
    {
        var text = new StringBuilder();
        // More than one screen can show at once; each screen with alpha above 0 gets its own
        // heading line.
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i].alpha > 0)
            {
                text.AppendLine("[" + ScreenNames[i] + " screen]");
            }
        }
        if (Screens[1].alpha > 0)
        {
            // Notes "(mirrored)" when player 2's choice image has a negative x scale.
            text.AppendLine("  player 1: " + FighterSelection.selectedSpritePlayer1.sprite.name + " | player 2: " + FighterSelection.selectedSpritePlayer2.sprite.name
                + (FighterSelection.selectedSpritePlayer2.rectTransform.localScale.x < 0 ? " (mirrored)" : ""));
        }
        if (Screens[2].alpha > 0)
        {
            text.AppendLine("  stage button: " + (StageSelector.StageButton.interactable ? "clickable" : "not clickable"));
        }
        if (Screens[3].alpha > 0)
        {
            // Any red above 0 in the panel's colour counts as player 1's turn. A panel of (0, 0,
            // 1) therefore prints player 2's turn.
            bool player1sTurn = Battling.BattlePanel.color.r > 0;
            text.AppendLine("  battlefield: " + StageSelector.BattlefieldImage.sprite.name + " | " + (player1sTurn ? "player 1's turn (panel red)" : "player 2's turn (panel blue)"));
            // Each move prints its text, its Image colour in hex and whether its Button is
            // clickable, such as "#FFFFFF, clickable" for a white button.
            text.AppendLine("  moves: " + string.Join(" | ", Battling.MoveButtons.Select(button => button.GetComponentInChildren<TextMeshProUGUI>().text
                + " (" + Hex(button.GetComponent<Image>().color) + (button.GetComponent<Button>().interactable ? ", clickable)" : ", not clickable)"))));
            for (int i = 0; i < 2; i++)
            {
                Beasts beast = Battling.PlayerList[i];
                // The beast's own SpriteRenderer, the one Prefab added first, gives the shown name
                // and flip.
                SpriteRenderer picture = beast.GetComponent<SpriteRenderer>();
                // The bar's fill prints with two decimals, so 0.5 becomes "0.50".
                text.AppendLine("  player " + (i + 1) + ": " + picture.sprite.name + (picture.flipX ? " (flipped)" : "")
                    + " health " + beast.GetHealth() + "/" + Battling.playerMaxHealth[i] + ", bar " + Battling.HealthBars[i].fillAmount.ToString("0.00"));
            }
        }
        if (Screens[4].alpha > 0)
        {
            text.AppendLine("  winner: " + EndScreen.WinnerImage.sprite.name);
        }
        // TrimEnd drops the last line's newline, so Console.WriteLine adds no blank line.
        return text.ToString().TrimEnd();
    }

    // A beast as its prefab holds it: its picture, its class, and each move linked to its animation,
    // which moves the beast's picture and throws a blank effect
    static Beasts Prefab(Type[] parts)
    {
        var beast = new GameObject(parts[0].Name);
        SpriteRenderer body = beast.AddComponent<SpriteRenderer>();
        body.sprite = Picture(parts[0].Name);
        // The row's first type must derive from Beasts, or this cast throws.
        var beasts = (Beasts)beast.AddComponent(parts[0]);
        beasts.movesList = new List<Moves>();
        // Rows alternate after index 0: a move class at 1, 3 and 5, each followed by its animation
        // class at 2, 4 and 6. A row of 7 gives three moves.
        for (int i = 1; i < parts.Length; i += 2)
        {
            var move = (Moves)beast.AddComponent(parts[i]);
            move.BeastAnimation = (BeastAnimations)beast.AddComponent(parts[i + 1]);
            // The effect is its own root object, not a child of the beast. Instantiate's clone of
            // the beast therefore keeps pointing at this same effect rather than at a copy.
            var effect = new GameObject(parts[i + 1].Name + " effect");
            effect.AddComponent<SpriteRenderer>().sprite = Picture(effect.name);
            // Every public field typed exactly SpriteRenderer gets the beast's body, and every
            // field typed exactly GameObject gets the effect. Fields of other types keep their
            // values.
            foreach (FieldInfo field in parts[i + 1].GetFields())
            {
                if (field.FieldType == typeof(SpriteRenderer))
                {
                    field.SetValue(move.BeastAnimation, body);
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(move.BeastAnimation, effect);
                }
            }
            beasts.movesList.Add(move);
        }
        return beasts;
    }

    static T UI<T>(string name) where T : Component
    {
        // Every UI piece gets a RectTransform, which Image.rectTransform casts its transform to.
        return new GameObject(name, typeof(RectTransform)).AddComponent<T>();
    }

    static T WithSound<T>(GameObject holder) where T : Component
    {
        holder.AddComponent<AudioSource>();
        return holder.AddComponent<T>();
    }

    static Sprite Picture(string name)
    {
        // A blank sprite known only by its name, which is what Show prints.
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static string Hex(Color color)
    {
        // Each channel from 0 to 1 is scaled to 255, rounded and written as two hex digits, and
        // alpha is left out. For example, (1, 0.5, 0) gives 127.5 for green, which rounds to the
        // even 128, so the result is "#FF8000".
        return "#" + Mathf.RoundToInt(color.r * 255).ToString("X2") + Mathf.RoundToInt(color.g * 255).ToString("X2") + Mathf.RoundToInt(color.b * 255).ToString("X2");
    }
}
