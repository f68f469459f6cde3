/*
 * Steps the UI through intro, character select, stage select, battle and end screens by showing
 * the next canvas group and hiding the previous one. Start hides every group but the intro.
 * Entering the battle also calls Battling.switchTurns.
 */
using UnityEngine;
using TMPro;

public class ScreenChanger : MonoBehaviour
{
    public CanvasGroup IntoCanvasGroup;
    public CanvasGroup CharacterCanvasGroup;
    public CanvasGroup StageCanvasGroup;
    public CanvasGroup BattleUI;
    public Battling Battling;
    public CanvasGroup EndCanvasGroup;

    void Start()
    {
        CanvasGroupDisplayer.Hide(CharacterCanvasGroup);
        CanvasGroupDisplayer.Hide(StageCanvasGroup);
        CanvasGroupDisplayer.Hide(BattleUI);
        CanvasGroupDisplayer.Hide(EndCanvasGroup);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ChangeIntoToCharacter()
    {
        CanvasGroupDisplayer.Show(CharacterCanvasGroup);
        CanvasGroupDisplayer.Hide(IntoCanvasGroup);
    }

    public void ChangeCharacterToStage()
    {
        CanvasGroupDisplayer.Show(StageCanvasGroup);
        CanvasGroupDisplayer.Hide(CharacterCanvasGroup);
    }

    public void ChangeStageToBattleField()
    {
        CanvasGroupDisplayer.Hide(StageCanvasGroup);
        CanvasGroupDisplayer.Show(BattleUI);
        // Called only after the battle UI is shown.
        Battling.switchTurns();
    }

    /// <summary>
    /// The battle UI stays visible under the end screen; Reset hides both and goes back to
    /// character select.
    /// </summary>
    public void ChangeBattleFieldtoEnd()
    {
        CanvasGroupDisplayer.Show(EndCanvasGroup);
    }

    public void Reset()
    {
        CanvasGroupDisplayer.Show(CharacterCanvasGroup);
        CanvasGroupDisplayer.Hide(BattleUI);
        CanvasGroupDisplayer.Hide(EndCanvasGroup);
    }

}
