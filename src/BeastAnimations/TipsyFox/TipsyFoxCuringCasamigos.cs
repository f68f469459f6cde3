using UnityEngine;
using System.Collections;

public class TipsyFoxCuringCasamigos : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject prefabToToss;
    public float tossDuration = 1.0f;
    public float tossHeight = 2f; // Height of the lobbing apex
    private bool isAnimating = false;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        // Attack and MoveType change even when this call is ignored as a repeat.
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(TossAndReturn(destination));
        }
    }

    /// <summary>
    /// Throws the prefab up and catches it back at the fox, then heals. Only the destination's x
    /// coordinate is used.
    /// </summary>
    private IEnumerator TossAndReturn(Vector3 destination)
    {
        // Get the initial position of the SpriteToAnimate
        Vector3 startPosition = SpriteToAnimate.transform.position;

        // Spawn the prefab at the initial position
        GameObject spawnedObject = Instantiate(prefabToToss, startPosition, Quaternion.identity);

        // Calculate the apex position (above the initial position)
        Vector3 apexPos = startPosition + Vector3.up * tossHeight;

        float elapsedTime = 0f;

        while (elapsedTime < tossDuration)
        {
            // Interpolate using Bezier Curve for a lobbing effect
            float t = elapsedTime / tossDuration;
            // With the same start and end point, the apex only pulls the curve upward. For
            // tossHeight 2 the top is 1 unit above the start, at t = 0.5.
            Vector3 newPosition = CalculateQuadraticBezierPoint(startPosition, apexPos, startPosition, t);
            spawnedObject.transform.position = newPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure the final position is precisely the initial position
        spawnedObject.transform.position = startPosition;
        HealPlayer(FindIfPlayer1(destination[0]));
        Destroy(spawnedObject, 1f);
        // Cleared before the one-second delayed Destroy, so back-to-back casts can overlap
        // visually.
        isAnimating = false;
    }

    private Vector3 CalculateQuadraticBezierPoint(Vector3 start, Vector3 middle, Vector3 end, float t)
    {
        float u = 1 - t;
        float tt = t * t;
        return u * u * start + 2 * u * t * middle + tt * end;
    }
    
}
