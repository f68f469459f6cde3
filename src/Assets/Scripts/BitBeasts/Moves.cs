/*
 * Base for battle moves: subclasses fill these fields and override Play, which starts the move's
 * animation and returns how long it lasts.
 */
using UnityEngine;

public class Moves : MonoBehaviour
{
    // Data
    protected float Attack;
    protected string Name;
    protected Types Type;

    protected float TimeAnimation;

    // Subscript
    public BeastAnimations BeastAnimation;
    protected bool IsPlayer1;

    /// <summary>
    /// The base version starts nothing and returns 0.
    /// </summary>
    public virtual float Play(bool isPlayer1)
    {
        return 0.0f;
    }

    public string GetName()
    {
        return Name;
    }

    public Types GetType()
    {
        return Type;
    }

    public void SetPlayerNumber(bool isPlayer1)
    {
        IsPlayer1 = isPlayer1;
    }

}
