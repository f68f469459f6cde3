using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the music and resets every screen when a new round begins.
/// </summary>
public class Game : MonoBehaviour
{
    public ScreenChanger ScreenChanger;
    public FighterSelection FighterSelection;
    public StageSelector StageSelector;
    public Battling Battling;
    public List<Beasts> BitBeasts;
    Beasts Player1;
    Beasts Player2;
    public Sounds Sounds;
    // Start is called before the first frame update
    void Start()
    {
        Sounds.PlayBackgroundMusic();
        // Runs fullscreen at 1366×768.
        Screen.SetResolution(1366,768, true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Battling.Reset destroys both spawned beasts, so the next ChangePlayers spawns fresh ones.
    /// </summary>
    public void Reset()
    {
        FighterSelection.Reset();
        StageSelector.Reset();
        Battling.Reset();
        ScreenChanger.Reset();
    }

    
}
