/*
 * Fires three projectiles one after another from points to the right of the sprite, each flying to
 * the target in moveDuration seconds with a sine wobble and a half-second gap after it.
 */
using System.Collections;
using UnityEngine;

public class PerplexedParakeetSeedSpit : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject spitPrefab;
    public float moveDuration = 1.0f;
    public float verticalOffset = 0.5f;
    public float horizontalOffset = 1.0f;
    private bool isAnimating = false;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(SpitSequence(destination));
        }
    }

    private IEnumerator SpitSequence(Vector3 destination)
    {
        for (int i = 0; i < 3; i++)
        {
            // Spawn points step out by horizontalOffset per spit: with the default 1, they are 1,
            // 2 and 3 units right of the sprite.
            GameObject spitInstance = Instantiate(spitPrefab, SpriteToAnimate.transform.position + Vector3.right * horizontalOffset * (i + 1), Quaternion.identity);
            Vector3 startPosition = spitInstance.transform.position;
            Vector3 endPosition = destination;

            float elapsedTime = 0f;
            while (elapsedTime < moveDuration)
            {
                float t = elapsedTime / moveDuration;
                Vector3 newPosition = Vector3.Lerp(startPosition, endPosition, t);
                // Adding i · 2 to the phase makes each spit wobble differently from the last.
                newPosition.y += Mathf.Sin(Time.time * 2f + i * 2f) * verticalOffset;
                spitInstance.transform.position = newPosition;
                elapsedTime += Time.deltaTime;
                yield return null;
            }

            // Only the first spit deals damage; the other two are visual.
            if (i == 0)
            {
                DamagePlayer(FindIfPlayer1(destination[0]));
            }

            Destroy(spitInstance);
            yield return new WaitForSeconds(0.5f); // Wait for half a second before the next spit
        }
        // With defaults the sequence lasts about 3 × (1 + 0.5) = 4.5 seconds, since the wait also
        // follows the last spit.
        isAnimating = false;
    }
}
