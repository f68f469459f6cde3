using UnityEngine;
using System.Collections;
/// <summary>
/// Moves the Lazy Ape's arm forwards at destination and returns, at destination fading image appears and does some damage.
/// </summary>
public class LazyApePunchyFist : BeastAnimations
{
    public SpriteRenderer SpriteToAnimate;
    public GameObject fadingImagePrefab;
    public float moveDuration = 1.0f;
    public float stopDistance = 0.2f;  // Distance to stop animation before reaching the final position
    public int fadingImageSortingOrder = 1;  // Adjust this to set the layer position for FadingImage
    private bool isAnimating = false;
    private Vector3 originalPosition;

    /// <summary>
    /// A call made while the arm is moving is ignored, but Attack and MoveType are still
    /// overwritten.
    /// </summary>
    public override void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
        this.Attack = attack;
        this.MoveType = moveType;
        if (!isAnimating)
        {
            isAnimating = true;
            // Captured here, not in the coroutine, because MoveToOriginalPosition returns the arm
            // to this point.
            originalPosition = SpriteToAnimate.transform.position;
            StartCoroutine(MoveToDestination(destination));
        }
    }

    private IEnumerator MoveToDestination(Vector3 destination)
    {
        Vector3 startPosition = SpriteToAnimate.transform.position;
        // Pulls the stop point back from the destination toward the start by stopDistance. If
        // start equals destination, normalized is zero and the stop point is the destination
        // itself.
        Vector3 stopPosition = destination - (destination - startPosition).normalized * stopDistance;

        float elapsedTime = 0f;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 newPosition = Vector3.Lerp(startPosition, destination, t);

            // Check if we are close to the stop position
            if (Vector3.Distance(SpriteToAnimate.transform.position, stopPosition) < 0.01f)
            {
                SpriteToAnimate.transform.position = stopPosition;
                break;
            }

            SpriteToAnimate.transform.position = newPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Spawn the fading image prefab at the destination

        SpawnFadingImage(destination);

        // Start the movement back to the original position
        StartCoroutine(MoveToOriginalPosition());
    }

    /// <summary>
    /// isAnimating stays true until this return leg finishes, so the punch counts as busy for about
    /// two moveDurations.
    /// </summary>
    private IEnumerator MoveToOriginalPosition()
    {
        float elapsedTime = 0f;
        Vector3 destination = originalPosition;
        Vector3 startPosition = SpriteToAnimate.transform.position;

        while (elapsedTime < moveDuration)
        {
            float t = elapsedTime / moveDuration;
            Vector3 newPosition = Vector3.Lerp(startPosition, destination, t);
            SpriteToAnimate.transform.position = newPosition;

            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // The loop exits before t reaches 1, so snap exactly home.
        SpriteToAnimate.transform.position = destination;

        isAnimating = false;
    }

    private void SpawnFadingImage(Vector3 position)
    {
        GameObject fadingImage = Instantiate(fadingImagePrefab, position, Quaternion.identity);
        // Damage is applied at the image's spawn point and uses only its x coordinate.
        DamagePlayer(FindIfPlayer1(position[0]));
        // Set the sorting order for FadingImage
        SpriteRenderer fadingImageRenderer = fadingImage.GetComponent<SpriteRenderer>();
        // A prefab without a SpriteRenderer still spawns and deals damage; only the sorting order
        // is skipped.
        if (fadingImageRenderer != null)
        {
            fadingImageRenderer.sortingOrder = fadingImageSortingOrder;
        }

        // Destroy the fading image after the move duration
        Destroy(fadingImage, moveDuration);
    }
}
