using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HauntedSkunkScratch : BeastAnimations
{
    public float moveDuration = 1f; // Time for each movement
    public float stopDistance = 0.2f; // Distance to stop short
    //Get the sprite
    public SpriteRenderer SpriteToAnimate;
    public GameObject fadingImagePrefab; // Prefab for the fading image
    public int fadingImageSortingOrder = 1; // Sorting order for the fading image

    private bool isAnimating;
    private Vector3 originalPosition;
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        Attack = attack;
        MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            // Captured only when a new animation starts. MoveToOriginalPosition returns the sprite
            // to this point.
            originalPosition = SpriteToAnimate.transform.position;
            StartCoroutine(MoveToDestination(destination));
        }
    }

    IEnumerator MoveToDestination(Vector3 destination)
    {
        // Calculate the stop position
        Vector3 startPosition = SpriteToAnimate.transform.position;
        // A point stopDistance short of destination along the line of approach. If the sprite
        // already sits at destination, the normalized vector is zero and stopPosition equals
        // destination.
        Vector3 stopPosition = destination - (destination - startPosition).normalized * stopDistance;

        // Move towards the destination, stopping short
        float elapsedTime = 0f;
        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            // The lerp aims at destination itself. Stopping short depends on the 0.01 check below,
            // which tests the position set on the previous frame.
            Vector3 newPosition = Vector3.Lerp(startPosition, destination, t);

            if (Vector3.Distance(SpriteToAnimate.transform.position, stopPosition) < 0.01f)
            {
                SpriteToAnimate.transform.position = stopPosition;
                break;
            }

            SpriteToAnimate.transform.position = newPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Damage the target
        DamagePlayer(FindIfPlayer1(destination[0]));

        // Spawn the fading image prefab at the destination with specified sorting order
        SpawnFadingImage(destination);

        // Move back to the original position upon reaching the destination
        StartCoroutine(MoveToOriginalPosition());
    }

    IEnumerator MoveToOriginalPosition()
    {
        // Move back to the original position
        float elapsedTime = 0f;
        Vector3 destination = originalPosition;
        // Starts from wherever the outbound move ended, which may be the stop point or near
        // destination.
        Vector3 startPosition = SpriteToAnimate.transform.position;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 newPosition = Vector3.Lerp(startPosition, destination, t);

            SpriteToAnimate.transform.position = newPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Reset the position and flag
        SpriteToAnimate.transform.position = destination;
        isAnimating = false;
    }

    void SpawnFadingImage(Vector3 position)
    {
        // Instantiate the fading image prefab at the given position with specified sorting order
        GameObject fadingImage = Instantiate(fadingImagePrefab, position, Quaternion.identity);
        SpriteRenderer fadingImageRenderer = fadingImage.GetComponent<SpriteRenderer>();

        if (fadingImageRenderer != null)
        {
            fadingImageRenderer.sortingOrder = fadingImageSortingOrder;
        }

        // Destroy the fading image after some time
        Destroy(fadingImage, moveDuration);
    }
}
