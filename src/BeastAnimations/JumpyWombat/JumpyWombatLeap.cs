/*
 * Leaps the sprite in an arc to the target, spawns a fading effect there with a sound and damage,
 * waits one second and arcs back. MoveWithFadingImage runs the outward leap and then starts a
 * second run of itself for the return, and the two runs share isAnimating and isFirstAnimation.
 */
using System.Collections;
using UnityEngine;

public class JumpyWombatLeap : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject fadingImagePrefab; // Assign this in the inspector
    public int fadingImageSortingOrder = 1;
    private Vector3 startingPosition;
    private Vector3 endingPosition;
    private bool isAnimating = false;
    private bool isFirstAnimation = true;

    /// <summary>
    /// Attack and MoveType are overwritten on every call, but a new leap starts only when none is
    /// running.
    /// </summary>
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            startingPosition = SpriteToAnimate.transform.position;
            endingPosition = destination;
            isFirstAnimation = true; // Reset the flag for each new animation
            StartCoroutine(MoveWithFadingImage(startingPosition, endingPosition, 1.0f, true));
        }
    }

    /// <summary>
    /// Only the outward run gets shouldJumpBack true. It starts the return run with false, and only
    /// the return run clears isAnimating, so the whole sequence of about four seconds counts as one
    /// animation.
    /// </summary>
    private IEnumerator MoveWithFadingImage(Vector3 start, Vector3 end, float time, bool shouldJumpBack)
    {
        float elapsedTime = 0f;
        Vector3 startPosition = start;
        Vector3 endPosition = end;

        while (elapsedTime < time)
        {
            float t = elapsedTime / time;
            Vector3 currentPosition = Vector3.Lerp(startPosition, endPosition, t);

            // Add the jump effect using a sine wave
            float jumpHeight = Mathf.Sin(t * Mathf.PI) * 2.0f; // Adjust the multiplier to change the jump height
            // The lift is zero at both ends and peaks at t = 0.5, where sin(π/2) = 1 raises the
            // sprite 2 units above the straight path.
            currentPosition.y += jumpHeight;

            SpriteToAnimate.transform.position = currentPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // t stays below 1 inside the loop, so this snaps the sprite exactly onto the end point.
        SpriteToAnimate.transform.position = endPosition;

        // Instantiate the fading image prefab at the destination only if it's the first animation
        if (isFirstAnimation)
        {
            GameObject fadingImage = Instantiate(fadingImagePrefab, endPosition, Quaternion.identity);
            Battling.Sounds.PlayWombatLeapExplosion();

            var fadingImageRenderer = fadingImage.GetComponent<SpriteRenderer>();
            if (fadingImageRenderer != null)
            {
                fadingImageRenderer.sortingOrder = fadingImageSortingOrder;
            }
            // Damage and the fade happen only when the prefab has a SpriteRenderer.
            if (fadingImageRenderer != null)
            {
                //damage
                DamagePlayer(FindIfPlayer1(endPosition[0]));
                // Make the image fade out over 1 second
                float fadeDuration = 1.0f;
                float fadeElapsedTime = 0f;
                Color initialColor = fadingImageRenderer.color;

                while (fadeElapsedTime < fadeDuration)
                {
                    float t = fadeElapsedTime / fadeDuration;
                    Color newColor = new Color(initialColor.r, initialColor.g, initialColor.b, Mathf.Lerp(1f, 0f, t));
                    fadingImageRenderer.color = newColor;
                    fadeElapsedTime += Time.deltaTime;
                    yield return null;
                }

                Destroy(fadingImage);
            }
            // On the return run this flag is already false, so no second effect or damage happens
            // at the starting point.
            isFirstAnimation = false; // Set the flag to false after the first animation
        }

        if (shouldJumpBack)
        {
            yield return new WaitForSeconds(1.0f);
            StartCoroutine(MoveWithFadingImage(endPosition, startPosition, 1.0f, false));
        }
        else
        {
            isAnimating = false;
        }
    }
}
