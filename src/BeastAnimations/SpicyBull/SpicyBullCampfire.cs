/*
 * Tosses a spawned object in an arc from the sprite to the world point at the screen centre, then
 * heals based on the destination's x coordinate.
 */
using System.Collections;
using UnityEngine;

public class SpicyBullCampfire : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject prefabToSpawn;
    public float tossDuration = 1.0f;
    public float tossHeight = 2f;
    public float tossDistance = 2f;
    private bool isAnimating = false;

    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            StartCoroutine(SpawnAndToss(destination));
        }
    }

    private IEnumerator SpawnAndToss(Vector3 destination)
    {
        GameObject spawnedObject = Instantiate(prefabToSpawn, SpriteToAnimate.transform.position, Quaternion.identity);
        // The target is the main camera's screen centre, converted at a depth of 10 units, so the
        // destination argument does not affect where the object lands.
        Vector3 targetPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 10));

        float elapsedTime = 0f;
        Vector3 startingPos = spawnedObject.transform.position;
        Vector3 apexPos = startingPos + Vector3.up * tossHeight;

        while (elapsedTime < tossDuration)
        {
            float t = elapsedTime / tossDuration;
            // Lerping between two lerps traces a quadratic Bezier curve whose control point is
            // tossHeight above the start, giving the rising arc.
            Vector3 newPosition = Vector3.Lerp(Vector3.Lerp(startingPos, apexPos, t), Vector3.Lerp(apexPos, targetPosition, t), t);
            spawnedObject.transform.position = newPosition;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        spawnedObject.transform.position = targetPosition;
        HealPlayer(FindIfPlayer1(destination[0]));
        Destroy(spawnedObject, 1f);
        // The object lingers a second after this flag clears, so a new toss may begin while it is
        // still visible.
        isAnimating = false;
    }
}
