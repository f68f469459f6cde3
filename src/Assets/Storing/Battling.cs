/*
 * Runs a fight between two beasts, one per player, taking turns. FighterSelection calls
 * ChangePlayers with the two chosen beast numbers, which spawns both beasts. Pressing a move
 * button plays a sound, calls the active beast's MoveN and starts WaitForAnimation, which locks
 * the buttons for the seconds that move returns. switchTurns then either passes the turn,
 * retinting the panel and relabelling the buttons, or calls EndBattle once a beast is at or below
 * zero health. Index 0 is player 1 and index 1 is player 2 in every per-player list, and Reset
 * clears the fight for the next round.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class Battling : MonoBehaviour
{
    /// <summary>
    /// Beast prefabs indexed by the same selection number that picks a max-health entry in Start,
    /// so their order must match it: woodchuck, skunk, wombat, ape, parakeet, bull, fox.
    /// </summary>
    public List<Beasts> BeastsList;
    public List<Beasts> PlayerList;
    public List<GameObject> MoveButtons;
    /// <summary>
    /// Fill images for player 1 and player 2, in the same order as PlayerList.
    /// </summary>
    public List<Image> HealthBars;
    public Image BattlePanel;
    public List<int> playerMaxHealth;
    public EndScreen EndScreen;
    public ScreenChanger ScreenChanger;
    /// <summary>
    /// Max health per beast kind, filled in Start in the same order as BeastsList.
    /// </summary>
    List<int>beastMaxHealth;
    int oldPlayerHealth;
    /// <summary>
    /// Starts false, so until the first switch the move buttons act for PlayerList[1] and target
    /// PlayerList[0].
    /// </summary>
    bool isPlayers1Turn = false;
    public Sounds Sounds;
    private void Start()
    {
        beastMaxHealth = new List<int>();
        beastMaxHealth.Add(BitBeastStats.DapperWoodChucksHealth);
        beastMaxHealth.Add(BitBeastStats.HauntedSkunksHealth);
        beastMaxHealth.Add(BitBeastStats.JumpyWombatsHealth);
        beastMaxHealth.Add(BitBeastStats.LazyApesHealth);
        beastMaxHealth.Add(BitBeastStats.PerplexedParakeetsHealth);
        beastMaxHealth.Add(BitBeastStats.SpicyBullsHealth);
        beastMaxHealth.Add(BitBeastStats.TipsyFoxesHealth);
    }

    private void Update()
    {

    }

    public void Move1()
    {
        Sounds.PlayMoveSound();
        // The second argument is the opponent's index, whose health WaitForAnimation records
        // before waiting.
        if (isPlayers1Turn)
        {
            StartCoroutine(WaitForAnimation(PlayerList[0].Move1(true), 1));
        }
        else
        {
            StartCoroutine(WaitForAnimation(PlayerList[1].Move1(false), 0));
        }
    }

    public void Move2()
    {
        if (isPlayers1Turn)
        {
            StartCoroutine(WaitForAnimation(PlayerList[0].Move2(true), 1));
        }
        else
        {
            StartCoroutine(WaitForAnimation(PlayerList[1].Move2(false), 0));
        }
        Sounds.PlayMoveSound();
    }

    public void Move3()
    {
        Sounds.PlayMoveSound();
        if (isPlayers1Turn)
        {
            StartCoroutine(WaitForAnimation(PlayerList[0].Move3(true), 1));
        }
        else
        {
            StartCoroutine(WaitForAnimation(PlayerList[1].Move3(false), 0));
        }
    }

    /// <summary>
    /// Player 1 lands at x = -(1 × 5.4) = -5.4 and player 2 at +5.4, because PlacePlayer negates
    /// the offset; player 2's sprite is mirrored to face left.
    /// </summary>
    public void ChangePlayers(int player1, int player2)
    {
        SetupPlayer(0, player1, 1);
        SetupPlayer(1, player2, -1);
        PlayerList[1].GetComponent<SpriteRenderer>().flipX = true;
    }

    public void switchTurns()
    {
        // The turn passes only while neither beast is at or below zero health.
        if (FindWinningPlayer() == -1)
        {
            isPlayers1Turn = !isPlayers1Turn;
            if (isPlayers1Turn)
            {
                BattlePanel.color = new Color(255,0,0, 0.5882353f);
                ChangeMoves(PlayerList[0]);
            }
            else
            {
                BattlePanel.color = new Color(0, 0, 255, 0.5882353f);
                ChangeMoves(PlayerList[1]);
            }
        }
        else
        {
            EndBattle();
        }
    }

    public void Reset()
    {
        // Both beasts are destroyed, both bars refilled and the turn flag restored, so the next
        // ChangePlayers call starts a fresh fight.
        EnableMoves();
        PlayerList[0].DestroySelf();
        PlayerList[1].DestroySelf();
        HealthBars[0].fillAmount = 1f;
        HealthBars[1].fillAmount = 1f;
        isPlayers1Turn = false;
    }

    /// <summary>
    /// Keeps the buttons locked for as long as the move's Play says its animation lasts, so no
    /// second move can start mid-animation, then unlocks them and hands over the turn.
    /// </summary>
    private IEnumerator WaitForAnimation(float SecondsWaiting, int opponentPlayerNumber)
    {
        oldPlayerHealth = PlayerList[opponentPlayerNumber].GetHealth();
        DisableMoves();
        yield return new WaitForSeconds(SecondsWaiting);
        EnableMoves();
        switchTurns();
    }

    //This function moves the health bar fill towards the player's current share of max health
    public IEnumerator UpdateHealthBar(int playerNumber)
    {
        // Share of max health as a float: 60 of 120 gives 0.5. Multiplying by 1f avoids integer
        // division, which would truncate the result to 0.
        float percentageOfHealth = PlayerList[playerNumber].GetHealth() / (playerMaxHealth[playerNumber] * 1f);
        
        while (!Mathf.Approximately(HealthBars[playerNumber].fillAmount, percentageOfHealth))
        {
            // Moves the fill at TimeToTakeDamage units per second: with 0.5, going from 1 to 0.5
            // takes about one second.
            HealthBars[playerNumber].fillAmount = Mathf.MoveTowards(HealthBars[playerNumber].fillAmount, percentageOfHealth, BitBeastStats.TimeToTakeDamage * Time.deltaTime);
            // Ends at either end of the bar, because fillAmount stays within 0 to 1 and can never
            // reach a negative target from health below zero.
            if (HealthBars[playerNumber].fillAmount == 0 || HealthBars[playerNumber].fillAmount == 1)
            {
                break;
            }
            yield return null;
        }
    }

    public void DisableMoves()
    {
        foreach (GameObject Move in MoveButtons)
        {
            Move.GetComponent<Button>().interactable = false;
        }
    }

    public void EnableMoves()
    {
        foreach (GameObject Move in MoveButtons)
        {
            Move.GetComponent<Button>().interactable = true;
        }
    }

    public List<Beasts> GetPlayerList()
    {
        return PlayerList;
    }
    /// <summary>
    /// Negates xLocation, so a positive offset lands on the left; both beasts share y 0.455, which
    /// the moves also aim at.
    /// </summary>
    private Beasts PlacePlayer(int beastNumber, float xLocation)
    {
        Vector3 location = new Vector3(-xLocation, .455f, 0);
        return Instantiate(BeastsList[beastNumber], location, Quaternion.identity);
    }

    /// <summary>
    /// Writes into existing slots, so PlayerList and playerMaxHealth must each already hold two
    /// entries; beastNumber indexes both BeastsList and beastMaxHealth.
    /// </summary>
    private void SetupPlayer(int listplacement, int beastNumber, float Position)
    {
        PlayerList[listplacement] = PlacePlayer(beastNumber, Position * BitBeastStats.BeastPosition);
        playerMaxHealth[listplacement] = beastMaxHealth[beastNumber];
    }


    private void SetMoveNames(Beasts Player)
    {
        // Expects at least three buttons and three moves; button i shows movesList[i], matching
        // Move1 to Move3.
        for (int i = 0; i < 3; i++)
        {
            MoveButtons[i].GetComponentInChildren<TextMeshProUGUI>().text = Player.movesList[i].GetName(); 
        }
    }

    private void SetMoveColor(Beasts Player)
    {
        for (int i = 0; i < 3; i++)
        {
            // GetComponentInChildren checks the button object itself before its children, so this
            // tints the first Image found there.
            MoveButtons[i].GetComponentInChildren<Image>().color = FindButtonColor(Player.movesList[i].GetType());
        }
    }

    private void ChangeMoves(Beasts Player)
    {
        SetMoveNames(Player);
        SetMoveColor(Player);
    }

    /// <summary>
    /// Turns 0 to 255 channel values into Unity's 0 to 1 range; a type with no case here gets
    /// black.
    /// </summary>
    private Color FindButtonColor(Types MoveType)
    {
        switch (MoveType)
        {
            case Types.Normal: return new Color (180f/255, 180f / 255, 180f / 255); //grey
            case Types.Fire: return new Color (255f/255, 92f / 255, 33f / 255); //red
            case Types.Water: return new Color (33f / 255, 63f / 255, 255f / 255); //Blue
            case Types.Grass: return new Color (0f, 145f / 255, 0); //Green
            case Types.Electric: return new Color (255f / 255, 248f / 255, 33f / 255); //yellow
            case Types.Ice: return new Color (33f / 255, 255f / 255, 251f / 255); //light blue
            case Types.Fighting: return new Color (77f / 255, 10f / 255, 8f / 255); //Darker Red
            case Types.Poison: return new Color (120f / 255, 33f / 255, 150f / 255); //Purple
            case Types.Ground: return new Color (255f / 255, 246f / 255, 184f / 255); //Light tan
            case Types.Flying: return new Color (184f / 255, 251f / 255, 1f); //Light Blue
            case Types.Psychic: return new Color (255f / 255, 33f / 255, 237f / 255); //Pink
            case Types.Bug: return new Color (203f / 255, 1f, 33f / 255); //Bright Green
            case Types.Rock: return new Color (163f / 255, 133f / 255, 69f / 255); //Brown
            case Types.Ghost: return new Color (39f / 255, 8f / 255, 92f / 255); //Dark Purple
            case Types.Dragon: return new Color (126f / 255, 33f / 255, 1f); //Violet
            case Types.Dark: return new Color (33f / 255, 28f / 255, 16f / 255); //Black - super dark color
            case Types.Steel: return new Color (237f / 255, 237f / 255, 237f / 255); //white 
            case Types.Fairy: return new Color (1f, 184f / 255, 243f / 255); //Pink - bright color
            case Types.Heal: return new Color (63f / 255, 1f, 33f / 255); //off Green
            default: return Color.black; // Default color
        }
    }

    //private function that returns -1 if game isn't over, 0 for player 1 and 1 for player 2
    private int FindWinningPlayer()
    {
        // Player 1 is checked first, so if both are at or below zero the result is 1, a win for
        // player 2.
        if (PlayerList[0].GetHealth() <= 0)
        {
            return 1;
        }
        else if (PlayerList[1].GetHealth() <= 0)
        {
            return 0;
        }
        return -1;
    }

    //This function make the end screen visible
    private void EndBattle()
    {
        // The buttons stay locked on the end screen, and EndScreen turns the 0 or 1 winner index
        // into the chosen beast's picture.
        DisableMoves();
        ScreenChanger.ChangeBattleFieldtoEnd();
        EndScreen.DisplayWinner(FindWinningPlayer());
    }
}
