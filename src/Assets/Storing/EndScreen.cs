/*
 * Shows the winning beast's picture and plays a victory clip; its button resets the whole game
 * through Game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EndScreen : MonoBehaviour
{
    public FighterSelection FighterSelection;
    public List<Sprite> BeastsImageList;
    public Game Game;

    AudioSource audioSource;
    public AudioClip VictoryTrumpets;
    public Image WinnerImage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DisplayWinner(int winningPlayerNumber)
    {
        // The 0 or 1 winner index selects that player's beast number from FighterSelection, which
        // then indexes BeastsImageList, so that list must follow the selection order.
        WinnerImage.sprite = BeastsImageList[FighterSelection.GetPlayerNumbers()[winningPlayerNumber]];
        PlayEndScreenSound();
    }

    public void PlayEndScreenSound()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = VictoryTrumpets;
        audioSource.Play();
    }

    public void OnButtonClicked()
    {
        Game.Reset();
    }
}
