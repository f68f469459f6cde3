using System.Collections;
using UnityEngine;

public class JumpyWombatBite : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate; // Reference to the sprite that will be animated
    public GameObject fadingImagePrefab; // Prefab for the fading image
    public int fadingImageSortingOrder = 1; // Sorting order for the fading image
    private Vector3 startingPosition = new Vector3();
    private Vector3 endingPosition = new Vector3();
    private bool isAnimating;
    /// <summary>
    /// Tells the outbound leg, which spawns the image and deals damage, from the return leg. It is
    /// reset on each new start because the return leg sets it false.
    /// </summary>
    bool isFirstAnimation = true;

    // Start the animation with specified parameters
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        Attack = attack;
        MoveType = moveType;
        if (isAnimating == false)
        {
            isAnimating = true;
            startingPosition = SpriteToAnimate.transform.position;
            endingPosition = destination;
            isFirstAnimation = true;
            // Fixed 1 s per leg. Passing true makes this leg start the return trip.
            StartCoroutine(MoveWithFadingImage(startingPosition, endingPosition, 1f, true));
        }
    }

    // Coroutine to move the object from start to end and back over a specified time
    IEnumerator MoveWithFadingImage(Vector3 start, Vector3 end, float time, bool shouldJumpBack)
    {
        float elapsedTime = 0f;
        Vector3 startPosition = start;
        Vector3 endPosition = end;

        while (elapsedTime < time)
        {
            float t = elapsedTime / time;
            Vector3 newPosition = Vector3.Lerp(startPosition, endPosition, t);
            SpriteToAnimate.transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure the object lands exactly at the end position
        SpriteToAnimate.transform.position = endPosition;

        // After the first animation, determine whether to jump back
        if (isFirstAnimation)
        {
            // Spawn the fading image prefab at the end position with specified sorting order
            GameObject fadingImage = Instantiate(fadingImagePrefab, endPosition, Quaternion.identity);
            SpriteRenderer fadingImageRenderer = fadingImage.GetComponent<SpriteRenderer>();

            if (fadingImageRenderer != null)
            {
                fadingImageRenderer.sortingOrder = fadingImageSortingOrder;
            }

            // Fade the sprite to transparent
            if (fadingImageRenderer != null)
            {
                // The target is chosen from the outbound end point's x, which is the destination.
                DamagePlayer(FindIfPlayer1(end[0]));

                float fadeDuration = 1f;
                float fadeElapsedTime = 0f;
                Color initialColor = fadingImageRenderer.color;

                while (fadeElapsedTime < fadeDuration)
                {
                    float t = fadeElapsedTime / fadeDuration;
                    // Alpha runs from 1 to 0 whatever the renderer's starting alpha was. Its
                    // colour channels are kept.
                    Color newColor = new Color(initialColor.r, initialColor.g, initialColor.b, Mathf.Lerp(1f, 0f, t));
                    fadingImageRenderer.color = newColor;
                    fadeElapsedTime += Time.deltaTime;
                    yield return null;
                }

                // Destroy the fading image after it's faded
                Destroy(fadingImage);
            }

            // Mark the first animation as completed
            isFirstAnimation = false;
        }

        // The return leg is a separate coroutine with shouldJumpBack false, and only it clears
        // isAnimating. The full bite takes about 1 s out, 1 s fade, 1 s wait and 1 s back, 4 s in
        // all.
        if (shouldJumpBack)
        {
            // Wait for 1 second before jumping back
            yield return new WaitForSeconds(1f);
            // Start the second animation (jump back)
            StartCoroutine(MoveWithFadingImage(endPosition, startPosition, 1f, false));
        }
        else
        {
            // Reset the flag
            isAnimating = false;
        }
    }
}
