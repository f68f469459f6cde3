using System.Collections;
using UnityEngine;

public class DapperWoodChuckWoodSpit : BeastAnimations
{
    public float moveDuration = 1f;   // Duration for each instance to move
    public float verticalOffset = 0.5f;  // How much the prefab moves up and down
    public float horizontalOffset = 1f;  // The horizontal distance between each prefab
    public SpriteRenderer SpriteToAnimate;      // Reference to the sprite to animate
    public GameObject spitPrefab;     // Prefab of the spit

    private bool isAnimating;

    // Start the spit animation
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        Attack = attack;
        MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(SpitSequence(destination));
        }
    }

    // Coroutine to handle the spit animation sequence
    IEnumerator SpitSequence(Vector3 destination)
    {
        // The three spits run one after another, each waiting for the previous one. With the
        // defaults that is about 3 × (1 + 0.5) = 4.5 s before isAnimating clears.
        for (int i = 0; i < 3; i++)
        {
            // Instantiate the spit at the sprite's position with some horizontal offset
            GameObject spitInstance = Instantiate(spitPrefab, SpriteToAnimate.transform.position + Vector3.right * horizontalOffset * (i + 1), Quaternion.identity);

            // Set up starting and ending positions for the spit to move
            Vector3 startPosition = spitInstance.transform.position;
            Vector3 endPosition = destination;

            // Move the spit towards the destination with a slight vertical bounce
            float elapsedTime = 0f;
            while (elapsedTime < moveDuration)
            {
                // Calculate the current position based on time
                float t = elapsedTime / moveDuration;
                Vector3 newPosition = Vector3.Lerp(startPosition, endPosition, t);

                // Add the vertical bounce effect
                newPosition.y += Mathf.Sin(Time.time * 2f + i * 2f) * verticalOffset;

                spitInstance.transform.position = newPosition;

                // Update the timer
                elapsedTime += Time.deltaTime;
                yield return null;
            }

            // Damage the target when the first spit arrives
            if (i == 0)
            {
                // Damage is applied once per attack, on the first spit only. The later spits are
                // visual.
                DamagePlayer(FindIfPlayer1(destination[0]));
            }

            // Destroy each spit instance after it arrives at its destination
            Destroy(spitInstance);

            // Wait a short time before the next spit is launched
            yield return new WaitForSeconds(0.5f);
        }

        // Reset the animation flag after the last spit is completed
        isAnimating = false;
    }
}
