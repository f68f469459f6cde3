using UnityEngine;

public class HSStink : Moves
{
    // Start is called before the first frame update
    void Start()
    {
        Attack = BitBeastStats.HSStinkSpray;
        Name = "Stink Spray";
        Type = Types.Poison;
        // HauntingTimeAnimation (2 seconds) is shared by all three skunk moves.
        TimeAnimation = BitBeastStats.HauntingTimeAnimation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Player 1 aims at x = 5.4 and player 2 at -5.4. The returned time is how long Battling waits.
    /// </summary>
    public override float Play(bool isPlayer1)
    {
        if (isPlayer1)
        {
            BeastAnimation.StartAnimation(new Vector3(BitBeastStats.BeastPosition, .455f, 0), Attack, Type);
        }
        else
        {
            BeastAnimation.StartAnimation(new Vector3(-BitBeastStats.BeastPosition, .455f, 0), Attack, Type);
        }

        return TimeAnimation;
    }
}
