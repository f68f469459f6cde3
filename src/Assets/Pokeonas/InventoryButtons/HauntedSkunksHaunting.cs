using System.Collections;
using UnityEngine;

public class HauntedSkunksHaunting : BeastAnimations
{
    public float moveDuration = 1f;  // Time it takes for the clone to move
    public float verticalOffset = 0.5f; // Vertical offset for horizontal wave motion
    public float verticalFrequency = 1f; // Frequency of the wave (how fast it moves up and down)
    public float horizontalOffset = 1f; // Offset for the clone's horizontal starting position
    public SpriteRenderer SpriteToAnimate; // Reference to the SpriteRenderer that serves as the spawn point
    public GameObject prefabToSpawn; // The prefab to instantiate from

    private bool isAnimating;

    // Start the spawn and move animation
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        Attack = attack;
        MoveType = moveType;

        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(SpawnAndMove(destination));
        }
    }

    // Coroutine to spawn the prefab and move it to the destination
    IEnumerator SpawnAndMove(Vector3 destination)
    {
        // Calculate the starting position based on the sprite's position and a horizontal offset
        Vector3 spawnPosition = SpriteToAnimate.transform.position + Vector3.right * horizontalOffset;

        // Instantiate the prefab at the calculated starting position
        GameObject spawnedObject = Instantiate(prefabToSpawn, spawnPosition, Quaternion.identity);

        // Move the spawned object to the destination
        float elapsedTime = 0f;
        Vector3 startingPos = spawnedObject.transform.position;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 newPosition = Vector3.Lerp(startingPos, destination, t);

            // Add vertical offset motion (wave motion)
            newPosition.y += Mathf.Sin(Time.time * verticalFrequency) * verticalOffset;

            spawnedObject.transform.position = newPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure the object is at the exact destination
        spawnedObject.transform.position = destination;

        // Apply damage to the player at the end of the animation
        DamagePlayer(FindIfPlayer1(destination[0]));

        // Clean up the spawned object
        Destroy(spawnedObject);
        // Cleared only after the damage, so a new call cannot start a second clone mid-flight.
        isAnimating = false;
    }
}
