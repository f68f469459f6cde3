using System.Collections;
using UnityEngine;

public class DapperWoodChucksWaterGun : BeastAnimations
{
    public float streamDuration = 2f;  // Time for how long the stream lasts
    public float streamInterval = 0.1f; // Time between water drops
    public int numberOfDrops = 20;     // Number of water drops in the stream
    public SpriteRenderer SpriteToAnimate;
    public GameObject waterDropPrefab; // Prefab for the water drop

    private bool isAnimating;

    // Start the water gun stream animation
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        Attack = attack;
        MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(CreateWaterStream(destination));
        }
    }

    // Coroutine to spawn multiple water drops quickly
    IEnumerator CreateWaterStream(Vector3 destination)
    {
        for (int i = 0; i < numberOfDrops; i++)
        {
            // Spawn a water drop
            Vector3 position = Vector3.Lerp(SpriteToAnimate.transform.position, destination, (float)i / numberOfDrops);
            GameObject waterDrop = Instantiate(waterDropPrefab, position, Quaternion.identity);

            // Damage the target when the last drop is spawned
            if (i == numberOfDrops - 1)
            {
                // Damage comes when the last drop spawns, after n-1 intervals, about 1.9 s with
                // the defaults. With numberOfDrops at 0 or less, no damage is applied at all.
                DamagePlayer(FindIfPlayer1(destination[0]));
            }
            // Destroy the water drop after a short time
            Destroy(waterDrop, streamDuration);

            // Wait before spawning the next water drop
            yield return new WaitForSeconds(streamInterval);
        }

        // Wait until the entire stream duration has passed
        yield return new WaitForSeconds(streamDuration);

        // Reset the flag after the animation is done
        isAnimating = false;
    }
}
