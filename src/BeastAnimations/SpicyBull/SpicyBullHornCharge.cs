/*
 * Launches an image from two units above the sprite to the target over moveDuration seconds, deals
 * damage on arrival, then fades the image out over one second and destroys it. isAnimating stays
 * true through both flight and fade, blocking a new charge for about two seconds.
 */
using System.Collections;
using UnityEngine;

public class SpicyBullHornCharge : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject imageToSpawnPrefab;
    public float moveDuration = 1.0f;
    private bool isAnimating = false;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(SpawnChargeAndMove(destination));
        }
    }

    private IEnumerator SpawnChargeAndMove(Vector3 destination)
    {
        // Instantiate the specified image
        GameObject imageToFade = Instantiate(imageToSpawnPrefab, SpriteToAnimate.transform.position + Vector3.up * 2, Quaternion.identity);

        // Move the image to the destination
        float elapsedTime = 0f;
        Vector3 startingPos = imageToFade.transform.position;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 newPosition = Vector3.Lerp(startingPos, destination, t);
            imageToFade.transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Damage is applied before the image is snapped onto the destination, and both use the
        // same destination.
        DamagePlayer(FindIfPlayer1(destination[0]));
        imageToFade.transform.position = destination;

        // Fade the image to zero transparency
        SpriteRenderer spriteRenderer = imageToFade.GetComponent<SpriteRenderer>();
        // Without a SpriteRenderer there is no fade and the image is destroyed right after the
        // damage.
        if (spriteRenderer != null)
        {
            Color startColor = spriteRenderer.color;
            float fadeDuration = 1.0f;
            float currentTime = 0f;

            while (currentTime < fadeDuration)
            {
                // Alpha always runs from 1 to 0 regardless of the renderer's own starting alpha;
                // halfway through the fade it is 0.5.
                float newAlpha = Mathf.Lerp(1.0f, 0f, currentTime / fadeDuration);
                spriteRenderer.color = new Color(startColor.r, startColor.g, startColor.b, newAlpha);
                currentTime += Time.deltaTime;
                yield return null;
            }

            // The loop ends before alpha reaches exactly 0, so this sets it to fully transparent.
            spriteRenderer.color = new Color(startColor.r, startColor.g, startColor.b, 0f);
        }

        // Delete the specified image
        Destroy(imageToFade);
        isAnimating = false;
    }

}
