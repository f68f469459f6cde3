/*
 * Sends a spawned projectile from just right of the sprite to the target over moveDuration
 * seconds, bobbing vertically, and deals damage when it lands.
 */
using System.Collections;
using UnityEngine;

public class SpicyBullFireSpit : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject prefabToSpawn;
    public float moveDuration = 1.0f;
    public float verticalOffset = 0.5f;
    public float verticalFrequency = 1f;
    public float horizontalOffset = 1f; // Offset to the right
    private bool isAnimating = false;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            // A call made mid-flight only updates Attack and MoveType; no second projectile is
            // spawned.
            StartCoroutine(SpawnAndMove(destination));
        }
    }

    private IEnumerator SpawnAndMove(Vector3 destination)
    {
        Vector3 spawnPosition = SpriteToAnimate.transform.position + Vector3.right * horizontalOffset;
        GameObject spawnedObject = Instantiate(prefabToSpawn, spawnPosition, Quaternion.identity);

        float elapsedTime = 0f;
        Vector3 startingPos = spawnedObject.transform.position;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 newPosition = Vector3.Lerp(startingPos, destination, t);
            // The bob ranges from −verticalOffset to +verticalOffset (±0.5 by default) and, being
            // driven by Time.time, is not tied to the start or end of the flight.
            newPosition.y += Mathf.Sin(Time.time * verticalFrequency) * verticalOffset;
            spawnedObject.transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Snapping here cancels the leftover bob so damage uses the exact destination x.
        spawnedObject.transform.position = destination;
        DamagePlayer(FindIfPlayer1(destination[0]));
        Destroy(spawnedObject);
        isAnimating = false;
    }
}
