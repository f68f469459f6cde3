using System.Collections;
using UnityEngine;
/// <summary>
/// 
/// 
/// This ENTIRE file just moves the gopher to where it is digging then goes to its initial position and does a damage instantly at the destination.
/// 
/// 
/// 
/// 
/// </summary>
public class JumpyWombatDig : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject disappearingPrefab; // Assign this in the inspector
    public int disappearingSortingOrder = 1;
    private Vector3 startingPosition;
    private Vector3 destinationPosition;
    private bool isAnimating = false;
    private bool isFirstAnimation = true;

    /// <summary>
    /// Attack and MoveType are overwritten on every call, but a call made while a dig is running
    /// starts nothing new.
    /// </summary>
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            startingPosition = SpriteToAnimate.transform.position;
            destinationPosition = destination;
            isFirstAnimation = true; // Reset the flag for each new animation
            // StartCoroutine runs DigAnimation up to its first yield at once, so the damage below
            // lands before StartAnimation returns.
            StartCoroutine(DigAnimation());
        }
    }

    private IEnumerator DigAnimation()
    {
        // Set the initial position of the dig animation image
        SpriteToAnimate.transform.position = destinationPosition;

        // Instantiate the disappearing prefab at the destination immediately if it's the first animation
        if (isFirstAnimation)
        {
            GameObject disappearInstance = Instantiate(disappearingPrefab, destinationPosition, Quaternion.identity);
            var spriteRenderer = disappearInstance.GetComponent<SpriteRenderer>();
            //damage
            DamagePlayer(FindIfPlayer1(destinationPosition[0]));
            if (spriteRenderer != null)
            {
                spriteRenderer.sortingOrder = disappearingSortingOrder;
            }
            
            // The effect is removed after 2 seconds, separately from the dig's own two one-second
            // legs.
            Destroy(disappearInstance, 2);
            isFirstAnimation = false; // Set the flag to false after the first animation
        }
        // Move the dig animation image up off the screen
        float upDuration = 1f;
        // The sprite was snapped to the destination above, so it rises from there to 10 units
        // above it.
        Vector3 offScreenPosition = destinationPosition + new Vector3(0, 10, 0); // Move up by 10 units
        yield return StartCoroutine(MoveToPosition(SpriteToAnimate, offScreenPosition, upDuration));

        // Move the dig animation image back to the starting position
        float downDuration = 1f;
        // MoveToPosition reads its start from the sprite's current position, so this leg starts 10
        // units above the destination.
        yield return StartCoroutine(MoveToPosition(SpriteToAnimate, startingPosition, downDuration));

        // Cleared only after both legs, so StartAnimation ignores new calls for about two seconds.
        isAnimating = false;
    }

    /// <summary>
    /// Linear move over duration seconds. Inside the loop t stays below 1, so the last assignment
    /// snaps to the exact target. A duration of zero or less skips the loop and snaps at once.
    /// </summary>
    private IEnumerator MoveToPosition(SpriteRenderer sprite, Vector3 targetPosition, float duration)
    {
        float elapsedTime = 0f;
        Vector3 startingPos = sprite.transform.position;

        while (elapsedTime < duration)
        {
            float t = elapsedTime / duration;
            Vector3 newPosition = Vector3.Lerp(startingPos, targetPosition, t);
            sprite.transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        sprite.transform.position = targetPosition;
    }
}
