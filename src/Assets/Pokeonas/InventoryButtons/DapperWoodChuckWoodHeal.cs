using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DapperWoodChuckWoodHeal : BeastAnimations
{
    public float tossDuration = 1.0f;  // Time to complete the toss
    public float tossHeight = 2.0f;    // Height of the arc
    public SpriteRenderer SpriteToAnimate;    // Reference to the player sprite
    public GameObject prefabToToss;    // Prefab to toss from the sprite

    private bool isAnimating;          // Ensures only one animation at a time

    // Start the toss animation (called separately)
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        // Attack and MoveType are written before the busy check. A call during a running toss
        // still changes the values its heal will use.
        Attack = attack;
        MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(TossAndReturn(destination));
        }
    }

    // Coroutine to toss the prefab to an apex and then return it back to the sprite
    IEnumerator TossAndReturn(Vector3 destination)
    {
        // Instantiate the prefab at the sprite's position
        Vector3 startPosition = SpriteToAnimate.transform.position;
        GameObject spawnedObject = Instantiate(prefabToToss, startPosition, Quaternion.identity);

        // Calculate the apex position
        Vector3 apexPos = startPosition + Vector3.up * tossHeight;

        // Animate using quadratic Bezier curve: P = (1 - t)^2 * P0 + 2(1 - t)t * P1 + t^2 * P2
        float elapsedTime = 0f;
        // If tossDuration is 0 or less, the loop is skipped and the heal applies at once.
        while (elapsedTime < tossDuration)
        {
            float t = elapsedTime / tossDuration;
            // Start and end are the same point, so the object rises and falls back. The curve
            // reaches only half the control height: at t = 0.5 the point is start plus tossHeight
            // / 2, which is 1 unit with the default of 2.
            Vector3 newPosition = CalculateQuadraticBezierPoint(startPosition, apexPos, startPosition, t);
            spawnedObject.transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        // The heal lands when the arc finishes, before the object is snapped back and destroyed.
        HealPlayer(FindIfPlayer1(destination[0]));

        // Ensure the object lands back exactly at the sprite's position
        spawnedObject.transform.position = startPosition;

        // Clean up the object after returning
        Destroy(spawnedObject, 1f);

        // Reset the animation flag
        isAnimating = false;
    }

    // Quadratic Bezier formula for a smooth arc
    Vector3 CalculateQuadraticBezierPoint(Vector3 start, Vector3 middle, Vector3 end, float t)
    {
        float u = 1 - t;
        float tt = t * t;
        return (u * u * start) + (2 * u * t * middle) + (tt * end);
    }
}
