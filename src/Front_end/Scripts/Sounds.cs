/*
 * Plays one clip at a time through the AudioSource on this object. Each method swaps the clip and
 * plays it, so a new call cuts off whatever was playing, background music included.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public AudioClip buttonClicked;
    public AudioClip backgroundMusic;
    public AudioClip moveSelect;
    private AudioSource audioSource;
    public AudioClip womBatExplosion;

    public void PlayBackgroundMusic()
    {
        // Looked up again on every call rather than once in Start.
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = backgroundMusic;
        audioSource.Play();
    }

    public void PlayButtonClickedSound()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = buttonClicked;
        audioSource.Play();
    }

    public void PlayMoveSound()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = moveSelect;
        audioSource.Play();
    }

    public void PlayWombatLeapExplosion()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = womBatExplosion;
        audioSource.Play();
    }
}
