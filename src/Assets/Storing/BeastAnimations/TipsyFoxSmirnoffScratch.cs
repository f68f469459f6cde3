/*
 * Plays a scratch attack: the sprite slides toward the target and stops a little short of it. A
 * prefab image then appears above the target and drops onto it while damage is applied, and the
 * sprite slides back to where it started. StartAnimation launches MoveToDestination, which chains
 * SpawnFadingImage and MoveToOriginalPosition. isAnimating blocks a second run until the return
 * slide ends.
 */
using System.Collections;
using UnityEngine;

public class TipsyFoxSmirnoffScratch : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject fadingImagePrefab;
    public int fadingImageSortingOrder = 1;
    public float moveDuration = 1f;
    public float stopDistance = 0.2f; // Distance from the target to stop before
    public float spawnHeight = 1f; // Height above the target to spawn the fading image

    /// <summary>
    /// Set when a run starts and cleared only when the return slide finishes.
    /// </summary>
    private bool isAnimating = false;
    private Vector3 originalPosition;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        // Attack and MoveType are stored before the guard, so a call during a run changes them but
        // starts no new motion.
        Attack = attack;
        MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            originalPosition = SpriteToAnimate.transform.position;
            StartCoroutine(MoveToDestination(destination));
        }
    }

    private IEnumerator MoveToDestination(Vector3 destination)
    {
        Vector3 startPosition = SpriteToAnimate.transform.position;
        // The point stopDistance short of the target along the approach line: from x -5.4 toward
        // 5.4 with 0.2 it is x 5.2.
        Vector3 stopPosition = destination - (destination - startPosition).normalized * stopDistance;
        float elapsedTime = 0f;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            // Interpolates toward the target itself, not stopPosition, and the check below snaps
            // to stopPosition once within 0.01; if that never happens the sprite stays at its last
            // step, just short of t = 1.
            Vector3 currentPosition = Vector3.Lerp(startPosition, destination, t);

            if (Vector3.Distance(SpriteToAnimate.transform.position, stopPosition) < 0.01f)
            {
                SpriteToAnimate.transform.position = stopPosition;
                break;
            }

            SpriteToAnimate.transform.position = currentPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Spawn the fading image above the destination
        SpawnFadingImage(destination);

        // Move back to the original position
        StartCoroutine(MoveToOriginalPosition());
    }

    private IEnumerator MoveToOriginalPosition()
    {
        float elapsedTime = 0f;
        // originalPosition is captured in StartAnimation, so the sprite returns to where it stood
        // when the move began.
        Vector3 destination = originalPosition;
        Vector3 startPosition = SpriteToAnimate.transform.position;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 currentPosition = Vector3.Lerp(startPosition, destination, t);

            SpriteToAnimate.transform.position = currentPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure the sprite ends exactly at the final destination
        SpriteToAnimate.transform.position = destination;

        isAnimating = false;
    }

    private void SpawnFadingImage(Vector3 position)
    {
        // With spawnHeight 1 and a target at y 0.455, the image appears at y 1.455.
        Vector3 spawnPosition = position + Vector3.up * spawnHeight;
        GameObject fadingImage = Instantiate(fadingImagePrefab, spawnPosition, Quaternion.identity);

        // Set the sorting order if the prefab has a SpriteRenderer
        var spriteRenderer = fadingImage.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            spriteRenderer.sortingOrder = fadingImageSortingOrder;
        }
        // Damage is applied as the image appears, before it falls; the target's x coordinate goes
        // to FindIfPlayer1, and its result goes to DamagePlayer.
        DamagePlayer(FindIfPlayer1(position[0]));
        StartCoroutine(FadeOutFadingImage(fadingImage, position));
    }

    private IEnumerator FadeOutFadingImage(GameObject fadingImage, Vector3 destination)
    {
        float elapsedTime = 0f;
        Vector3 startPosition = fadingImage.transform.position;
        Vector3 endPosition = destination;
        // The drop lasts as long as each slide, and it starts in the same frame as the return
        // slide, so the two end together.
        float fallDuration = moveDuration; 

        // Move the image downward to the destination
        while (elapsedTime < fallDuration)
        {
            float t = elapsedTime / fallDuration;
            Vector3 currentPosition = Vector3.Lerp(startPosition, endPosition, t);

            fadingImage.transform.position = currentPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Destroy the fading image after it finishes
        Destroy(fadingImage);
    }
}
