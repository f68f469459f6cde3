/*
 * Lets two players pick beasts by alternating clicks on the same buttons. Each click records the
 * sprite index for the player whose turn it is, plays a click sound and flips the turn, so a third
 * click replaces player 1's pick. The stage screen and the spawning of fighters in Battling come
 * only after both players have picked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FighterSelection : MonoBehaviour
{
    public Game Game;
    public Sprite player1Display;
    public Sprite player2Display;
    public List<Sprite> Beasts;
    public Image selectedSpritePlayer1;
    public Image selectedSpritePlayer2;
    public ScreenChanger ScreenChanger;
    public Battling Battling;
    public List<Beasts> Player1sBeasts;
    public List<Beasts> Player2sBeasts;
    bool isPlayer1Turn = true;
    bool hasPlayer1BeenSelected = false;
    bool hasPlayer2BeenSelected = false;
    int player1;
    int player2;
    AudioSource audioSource;
    public AudioClip buttonClicked;

    public void Reset()
    {
        hasPlayer1BeenSelected = false;
        hasPlayer2BeenSelected = false;
        selectedSpritePlayer1.sprite = player1Display;
        selectedSpritePlayer2.sprite = player2Display;
        
    }

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void OnButtonClicked(int selectedSprite)
    {
        // The flag isn't changed between the two checks, so exactly one branch runs per click.
        if (isPlayer1Turn)
        {
            selectedSpritePlayer1.sprite = Beasts[selectedSprite];
            hasPlayer1BeenSelected = true;
            player1 = selectedSprite;
        }
        if (!isPlayer1Turn)
        {
            selectedSpritePlayer2.sprite = Beasts[selectedSprite];
            // Mirrors player 2's preview to face left, as its beast will in battle.
            selectedSpritePlayer2.rectTransform.localScale = new Vector3(-1, 1, 1);
            hasPlayer2BeenSelected = true;
            player2 = selectedSprite;

        }
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = buttonClicked;
        PlaySound();
        SwitchTurn();
    }

    public void PlaySound()
    {
        audioSource.Play();
    }

    private void SwitchTurn()
    {
        isPlayer1Turn = !isPlayer1Turn;
    }

    public void TryToGoToNextScreen()
    {
        if (hasPlayer1BeenSelected && hasPlayer2BeenSelected)
        {
            ScreenChanger.ChangeCharacterToStage();
            Battling.ChangePlayers(player1, player2);
        }
    }

    /// <summary>
    /// Builds a new two-entry list on each call, player 1 first, so the 0 or 1 winner index picks
    /// the right pick.
    /// </summary>
    public List<int> GetPlayerNumbers()
    {
        List<int> players = new List<int>();
        players.Add(player1);
        players.Add(player2);
        return players;
    }

}
