using System.Collections;
using UnityEngine;
/// <summary>
/// Throws prefabToToss in an arc from the beast to the target and deals damage when it lands.
/// </summary>
public class TipsyFoxSoaringSake : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject prefabToToss;
    public float tossDuration = 1f;
    public float tossHeight = 2f; 

    private bool isAnimating = false;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        Attack = attack;
        MoveType = moveType;
        // A call during a run only updates Attack and MoveType; no second toss starts.
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(TossPrefab(destination));
        }
    }

    private IEnumerator TossPrefab(Vector3 destination)
    {
        Vector3 startPosition = SpriteToAnimate.transform.position;

        // Instantiate the prefab at the start position
        GameObject spawnedObject = Instantiate(prefabToToss, startPosition, Quaternion.identity);

        // Calculate midpoint and apex of the parabola
        Vector3 midpoint = (startPosition + destination) / 2;
        // The curve reaches only half the control point's height. With tossHeight 2 and equal end
        // heights, the peak is 1 above the midpoint.
        Vector3 apexPos = midpoint + Vector3.up * tossHeight;

        float elapsedTime = 0f;

        // Move the object along the parabola
        while (elapsedTime < tossDuration)
        {
            float t = elapsedTime / tossDuration;

            // Calculate position along the parabola using quadratic interpolation
            Vector3 currentPosition = CalculateQuadraticBezierPoint(startPosition, apexPos, destination, t);

            // Set the position of the prefab
            spawnedObject.transform.position = currentPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure the object reaches the final destination
        spawnedObject.transform.position = destination;
        // Damage happens on landing. The object stays for 1 second before it is destroyed.
        DamagePlayer(FindIfPlayer1(destination[0]));
        Destroy(spawnedObject, 1);
        isAnimating = false;
    }

    // Function to calculate a point on a quadratic Bezier curve
    private Vector3 CalculateQuadraticBezierPoint(Vector3 start, Vector3 middle, Vector3 end, float t)
    {
        // (1-t)²·start + 2(1-t)t·middle + t²·end, so t = 0 gives start and t = 1 gives end.
        float u = 1 - t;
        float tt = t * t;
        return u * u * start + 2 * u * t * middle + tt * end;
    }
}
