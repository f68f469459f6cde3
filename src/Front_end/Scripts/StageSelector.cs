/*
 * Stores the stage chosen by a toggle and enables the confirm button. On confirm, it sets the
 * battlefield sprite and switches to the battle screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StageSelector : MonoBehaviour
{
    public SpriteRenderer BattlefieldImage;
    public List<Sprite> StageImages;
    public List<Toggle> StageToggles;
    public Button StageButton;
    public ScreenChanger ScreenChanger;
    private int currentStage;
    public AudioClip buttonClicked;
    private AudioSource audioSource;

    /// <summary>
    /// stageNumber indexes StageImages, so it must be between 0 and Count-1; for example, 2 shows
    /// the third sprite.
    /// </summary>
    public void OnButtonPressed(int stageNumber)
    {
        currentStage = stageNumber;
        StageButton.interactable = true;
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = buttonClicked;
        PlaySound();
    }

    /// <summary>
    /// audioSource is set only in OnButtonPressed, which must run first.
    /// </summary>
    public void PlaySound()
    {
        audioSource.Play();
    }

    public void GoToBattleField()
    {
        ChangeStage();
        ScreenChanger.ChangeStageToBattleField();
    }

    public void ChangeStage()
    {
        BattlefieldImage.sprite = StageImages[currentStage];
    }
    public void Reset()
    {
        // Selects the last toggle and disables the button until a new pick is made.
        StageToggles[StageToggles.Count-1].isOn = true;
        StageButton.interactable = false;
    }
}
