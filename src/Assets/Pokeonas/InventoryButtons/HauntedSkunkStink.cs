using System.Collections;
using UnityEngine;

public class HauntedSkunkStink : BeastAnimations
{
    public float moveDuration = 1f; // Time it takes for each movement
    public float flipDuration = 0.5f; // Duration for flip animation

    //Set the sprite where the object will spawn
    public SpriteRenderer SpriteToAnimate;
    public GameObject fadingImagePrefab; // Prefab for the fading image
    public int fadingImageSortingOrder = 1; // Sorting order for the fading image

    private bool isAnimating;
    private Vector3 originalScale;

    // Start the flip and spit animation (called separately)
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        // These are stored even while busy, so a repeated call can change the damage of the stink
        // already in flight.
        Attack = attack;
        MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            // FlipSprite and RevertSpriteScale both read this, so it must be captured before the
            // flip starts.
            originalScale = SpriteToAnimate.transform.localScale;
            StartCoroutine(FlipAndSpit(destination));
        }
    }

    IEnumerator FlipAndSpit(Vector3 destination)
    {
        // Flip the sprite
        yield return StartCoroutine(FlipSprite());

        // Spawn the fading image prefab
        GameObject fadingImage = Instantiate(fadingImagePrefab, SpriteToAnimate.transform.position, Quaternion.identity);
        SpriteRenderer fadingImageRenderer = fadingImage.GetComponent<SpriteRenderer>();

        if (fadingImageRenderer != null)
        {
            fadingImageRenderer.sortingOrder = fadingImageSortingOrder;
        }

        // Move the fading image to the destination
        StartCoroutine(MoveFadingImage(fadingImage, destination));

        // Wait for the fading image to complete its movement
        yield return new WaitForSeconds(moveDuration);

        // Revert the sprite back to its original scale
        RevertSpriteScale();

        // Reset the animation flag
        isAnimating = false;
    }

    // Coroutine to flip the sprite
    IEnumerator FlipSprite()
    {
        
        float timer = 0f;
        // Only x is negated, which mirrors the sprite horizontally and leaves its size unchanged.
        Vector3 flippedScale = new Vector3(-originalScale.x, originalScale.y, originalScale.z);

        // Flip the sprite
        while (timer < flipDuration)
        {
            SpriteToAnimate.transform.localScale = Vector3.Lerp(originalScale, flippedScale, timer / flipDuration);
            timer += Time.deltaTime;
            yield return null;
        }

        // Ensure the final scale is exactly the flipped scale
        SpriteToAnimate.transform.localScale = flippedScale;
    }

    void RevertSpriteScale()
    {
        SpriteToAnimate.transform.localScale = originalScale;
    }

    // Coroutine to move the fading image
    IEnumerator MoveFadingImage(GameObject fadingImage, Vector3 destination)
    {
        float elapsedTime = 0f;
        Vector3 startPosition = fadingImage.transform.position;
        Vector3 endPosition = destination;

        while (elapsedTime < moveDuration)
        {
            // Calculate the fraction of the way through the animation
            float t = elapsedTime / moveDuration;

            // Lerp between start and end positions
            Vector3 newPosition = Vector3.Lerp(startPosition, endPosition, t);

            // Update the position of the fading image
            fadingImage.transform.position = newPosition;

            // Increment the elapsed time
            elapsedTime += Time.deltaTime;

            // Wait until the next frame
            yield return null;
        }
        // The image is not snapped to destination, so the hit happens at the last lerp step just
        // short of it.
        DamagePlayer(FindIfPlayer1(destination[0]));
        // Destroy the fading image
        Destroy(fadingImage);
    }
}
