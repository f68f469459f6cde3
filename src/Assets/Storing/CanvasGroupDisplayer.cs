/*
 * Shows or hides a UI group by setting alpha to 1 or 0 and switching input and raycast blocking on
 * or off together.
 */
using UnityEngine;

public static class CanvasGroupDisplayer
{
    public static void Show(CanvasGroup canvasGroup)
    {
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    public static void Hide(CanvasGroup canvasGroup)
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }
}
