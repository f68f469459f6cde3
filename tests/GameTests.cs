// BitBeasts' jobs, played by clicks on the scene that the start builds, and the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    readonly StringWriter output = new StringWriter();
    readonly Scene scene;

    public GameTests()
    {
        // Output is redirected before the scene is built, so the music that starts during launch
        // is captured.
        Console.SetOut(output);
        scene = Scene.Build();
        // Runs frames until every Start has run and no coroutine is pending, which is when the
        // music plays and the resolution is set.
        EngineLoop.RunUntilIdle();
    }

    /// <summary>
    /// Rows are beast index, move number 1 to 3, and that move's stat, which is damage for an
    /// attacking move and the amount restored for a Heal move.
    /// </summary>
    public static TheoryData<int, int, float> EveryMove => new TheoryData<int, int, float>
    {
        { 0, 1, BitBeastStats.DWCWaterGun }, { 0, 2, BitBeastStats.DWCWoodSpit }, { 0, 3, BitBeastStats.DWCEatWood },
        { 1, 1, BitBeastStats.HSHaunting }, { 1, 2, BitBeastStats.HSScratch }, { 1, 3, BitBeastStats.HSStinkSpray },
        { 2, 1, BitBeastStats.JWLeap }, { 2, 2, BitBeastStats.JWBite }, { 2, 3, BitBeastStats.JWDig },
        { 3, 1, BitBeastStats.LAPunchyFist }, { 3, 2, BitBeastStats.LAStoneToss }, { 3, 3, BitBeastStats.LABananaBreak },
        { 4, 1, BitBeastStats.PPPeck }, { 4, 2, BitBeastStats.PPPerplexion }, { 4, 3, BitBeastStats.PPSeedSpit },
        { 5, 1, BitBeastStats.SPFireSpit }, { 5, 2, BitBeastStats.SPChargingHorn }, { 5, 3, BitBeastStats.SPCampFire },
        { 6, 1, BitBeastStats.TFSoaringSake }, { 6, 2, BitBeastStats.TFSmirnoffScratch }, { 6, 3, BitBeastStats.TFCuringCasamigos },
    };

    [Fact]
    public void LaunchPlaysTheMusicSetsTheResolutionAndShowsTheIntro()
    {
        Assert.Contains("sound: background music", Heard());
        Assert.Equal((1366, 768, true), (Screen.width, Screen.height, Screen.fullScreen));
        // The five alphas follow the order of scene.Screens; only the intro at index 0 shows.
        Assert.Equal(new[] { 1f, 0, 0, 0, 0 }, Showing());
    }

    [Fact]
    public void StartLeavesTheIntroForTheFighterScreen()
    {
        Play("start");
        Assert.Equal(new[] { 0f, 1, 0, 0, 0 }, Showing());
    }

    [Fact]
    public void ChoosingBothFightersPlacesThemFacingEachOther()
    {
        Play("start");
        Heard();
        Play("fighter 3", "fighter 5");
        FighterSelection fighters = scene.FighterSelection;
        Assert.Equal(2, Regex.Matches(Heard(), "sound: button click").Count);
        // A local scale x of 1 against -1 mirrors player 2's preview so the two face each other.
        Assert.Equal(("LazyApes", 1f), (fighters.selectedSpritePlayer1.sprite.name, fighters.selectedSpritePlayer1.rectTransform.localScale.x));
        Assert.Equal(("SpicyBull", -1f), (fighters.selectedSpritePlayer2.sprite.name, fighters.selectedSpritePlayer2.rectTransform.localScale.x));

        Play("next");
        Assert.Equal(new[] { 0f, 0, 1, 0, 0 }, Showing());
        // The beasts stand at mirrored x positions of -5.4 and 5.4, and only player 2's sprite is
        // flipped.
        Assert.Equal((new Vector3(-5.4f, .455f, 0), false), (Player(0).transform.position, Player(0).GetComponent<SpriteRenderer>().flipX));
        Assert.Equal((new Vector3(5.4f, .455f, 0), true), (Player(1).transform.position, Player(1).GetComponent<SpriteRenderer>().flipX));
        Assert.Equal(new[] { 150, 130 }, scene.Battling.playerMaxHealth);
        Assert.Equal((150, 130), (Player(0).GetHealth(), Player(1).GetHealth()));
    }

    [Fact]
    public void NextWithOneFighterChosenChangesNothing()
    {
        Play("start", "fighter 4", "next");
        Assert.Equal(new[] { 0f, 1, 0, 0, 0 }, Showing());
        Assert.Null(Player(0));
    }

    [Fact]
    public void FightingOnTheChosenStageGivesPlayer1TheFirstTurn()
    {
        Play("start", "fighter 3", "fighter 5", "next");
        // Fighting before a stage is chosen prints "nothing happens".
        Assert.Equal("nothing happens", Click("fight"));
        Heard();
        Play("stage 1");
        Assert.Contains("sound: button click", Heard());
        Assert.True(scene.StageSelector.StageButton.interactable);

        Play("fight");
        Assert.Equal(new[] { 0f, 0, 0, 1, 0 }, Showing());
        Assert.Equal("stage 2", scene.StageSelector.BattlefieldImage.sprite.name);
        Assert.Equal(new Color(255, 0, 0, 0.5882353f), scene.Battling.BattlePanel.color);
        Assert.Contains("moves: Punchy Fist (#4D0A08, clickable) | Stone Toss (#A38545, clickable) | Banana Break (#3FFF21, clickable)", scene.Show());
    }

    [Fact]
    public void AMoveHurtsTheOtherBeastThenPassesTheTurn()
    {
        StartBattle(0, 5);
        Heard();
        // Move1 is called directly rather than by a click, so the move buttons can be seen
        // disabled before any frame runs.
        scene.Battling.Move1();
        Assert.Contains("sound: move select", Heard());
        Assert.All(scene.Battling.MoveButtons, button => Assert.False(button.GetComponent<Button>().interactable));

        // The frames let the move's effect finish; the woodchuck's 120 is its full health, so its
        // bar stays at 1, and the bull drops from 130 to 70.
        EngineLoop.RunUntilIdle();
        // Water Gun, 30, is super effective against the bull's fire
        Assert.Equal((120, 70), (Player(0).GetHealth(), Player(1).GetHealth()));
        Assert.Equal((1f, 70 / 130f), (scene.Battling.HealthBars[0].fillAmount, scene.Battling.HealthBars[1].fillAmount));
        Assert.Equal(new Color(0, 0, 255, 0.5882353f), scene.Battling.BattlePanel.color);
        Assert.Contains("moves: Fire Spit (#FF5C21, clickable) | Charging Horn (#4D0A08, clickable) | Cozy Campfire (#3FFF21, clickable)", scene.Show());

        // The bull's campfire arcs from the bull up and over to the middle of the screen
        Player(1).GetComponent<SpicyBullCampfire>().prefabToSpawn.AddComponent<PathTracker>();
        Play("move 3");
        Assert.NotEmpty(PathTracker.Path);
        // The bull stands at x 5.4, y .455, so a path kept within x 0 to 5.4 and y 0 to 2.455
        // rises at most 2 units and stops at the middle.
        Assert.All(PathTracker.Path, position => Assert.True(position.x >= 0 && position.x <= 5.4f && position.y >= 0 && position.y <= 2.455f, position.ToString()));
    }

    [Theory]
    [MemberData(nameof(EveryMove))]
    public void EachMoveLandsOnTheRightBeast(int beast, int move, float attack)
    {
        // Player 1's Water Gun first hurts the beast under test, so that a heal shows
        StartBattle(0, beast);
        Play("move 1");
        int target = Player(0).GetHealth();
        int mover = Player(1).GetHealth();
        // The health after the first move is the baseline that the beast under test's move is
        // compared against.
        Types type = Player(1).movesList[move - 1].GetType();

        Heard();
        Play("move " + move);
        // Only the wombat's Leap sets off the explosion
        Assert.Equal(beast == 2 && move == 1 ? 1 : 0, Regex.Matches(Heard(), "sound: wombat explosion").Count);
        if (type == Types.Heal)
        {
            // A heal raises the mover by the stat, capped at its max; for example 100 plus 30
            // against a max of 120 gives 120.
            Assert.Equal((target, Math.Min(scene.Battling.playerMaxHealth[1], mover + (int)attack)), (Player(0).GetHealth(), Player(1).GetHealth()));
        }
        else
        {
            // CalculateDamage returns a negative change, so adding it lowers the target; the
            // woodchuck's type is given as Water.
            Assert.Equal((target + Atacking.CalculateDamage(attack, type, Types.Water), mover), (Player(0).GetHealth(), Player(1).GetHealth()));
        }
    }

    [Fact]
    public void HealingAtFullHealthStaysAtMax()
    {
        StartBattle(0, 5);
        Play("move 3");
        // The woodchuck's heal at its full 120 leaves both its health and its bar unchanged.
        Assert.Equal((120, 1f), (Player(0).GetHealth(), scene.Battling.HealthBars[0].fillAmount));
    }

    [Theory]
    [InlineData(Types.Fire, Types.Grass, -70)]
    [InlineData(Types.Fire, Types.Water, -18)]
    [InlineData(Types.Normal, Types.Ghost, 0)]
    [InlineData(Types.Steel, Types.Ice, -70)]
    [InlineData(Types.Steel, Types.Fighting, -35)]
    [InlineData(Types.Grass, Types.Poison, -18)]
    [InlineData(Types.Flying, Types.Fairy, -35)]
    [InlineData(Types.Dark, Types.Fighting, -18)]
    public void TheTypeChartScalesDamage(Types attacking, Types defending, int damage)
    {
        // With 35 as the stat, a doubled hit gives -70, a halved one -18, no effect 0 and a
        // neutral one -35.
        Assert.Equal(damage, Atacking.CalculateDamage(35, attacking, defending));
    }

    [Theory]
    [InlineData(0, 5, 5)]
    [InlineData(5, 0, 6)]
    public void TheBeastLeftStandingWins(int player1, int player2, int moves)
    {
        // The woodchuck's Water Gun beats the bull, whichever player has it
        StartBattle(player1, player2);
        Heard();
        // Turns alternate, so the woodchuck's three Water Guns, 60 each against the bull's 130,
        // land on click 5 when it moves first and click 6 when it moves second.
        Play(Enumerable.Repeat("move 1", moves).ToArray());
        Assert.Contains("sound: victory trumpets", Heard());
        Assert.Equal(1f, scene.Screens[4].alpha);
        Assert.Equal("DapperWoodchuck", scene.EndScreen.WinnerImage.sprite.name);
        // After the win, moves print "nothing happens".
        Assert.Equal("nothing happens", Click("move 1"));
    }

    [Fact]
    public void AgainResetsEverythingForANewGame()
    {
        StartBattle(0, 5);
        // Five moves finish the bull, as in TheBeastLeftStandingWins.
        Play("move 1", "move 1", "move 1", "move 1", "move 1");
        Beasts[] fought = { Player(0), Player(1) };

        Play("again");
        Assert.Equal(new[] { 0f, 1, 0, 0, 0 }, Showing());
        Assert.All(fought, beast => Assert.True(beast.gameObject.destroyed));
        Assert.Equal((1f, 1f), (scene.Battling.HealthBars[0].fillAmount, scene.Battling.HealthBars[1].fillAmount));
        Assert.Equal(("choose player 1", "choose player 2"), (scene.FighterSelection.selectedSpritePlayer1.sprite.name, scene.FighterSelection.selectedSpritePlayer2.sprite.name));
        // The reset selects stage toggle 2 again and disables the stage button until a stage is
        // chosen.
        Assert.Equal((true, false), (scene.StageSelector.StageToggles[2].isOn, scene.StageSelector.StageButton.interactable));
        Play("next");
        // With the fighter previews reset, next stays on the fighter screen.
        Assert.Equal(new[] { 0f, 1, 0, 0, 0 }, Showing());

        // Player 1 moves first again: Dig, ground, is super effective against the foxes' poison
        Play("fighter 2", "fighter 6", "next", "stage 0", "fight", "move 3");
        Assert.Equal((110, 50), (Player(0).GetHealth(), Player(1).GetHealth()));
    }

    void StartBattle(int player1, int player2)
    {
        // Stage 0 is chosen so that fight is allowed; player 1 moves first.
        Play("start", "fighter " + player1, "fighter " + player2, "next", "stage 0", "fight");
    }

    void Play(params string[] clicks)
    {
        foreach (string click in clicks)
        {
            scene.Click(click);
        }
    }

    string Click(string click)
    {
        Heard();
        scene.Click(click);
        // Returns only the text printed by this one click, trimmed of its line break.
        return Heard().Trim();
    }

    // What was heard and printed since the last call
    string Heard()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    float[] Showing()
    {
        return scene.Screens.Select(screen => screen.alpha).ToArray();
    }

    Beasts Player(int number)
    {
        return scene.Battling.PlayerList[number];
    }
}

// Where each thrown copy of an effect is, frame by frame
public class PathTracker : MonoBehaviour
{
    /// <summary>
    /// Static, so it gathers positions from every copy across the frames after the component is
    /// added.
    /// </summary>
    public static readonly List<Vector3> Path = new List<Vector3>();

    void Update()
    {
        // Only spawned copies named with "(Clone)" are recorded, not the object the copies are
        // made from.
        if (gameObject.name.EndsWith("(Clone)"))
        {
            Path.Add(transform.position);
        }
    }
}
