using UnityEngine;

public class LAStoneToss : Moves
{
    // Start is called before the first frame update
    void Start()
    {
        Attack = BitBeastStats.LAStoneToss;
        Name = "Stone Toss";
        Type = Types.Rock;
        TimeAnimation = BitBeastStats.HauntingTimeAnimation;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override float Play(bool isPlayer1)
    {
        // Player 1 plays at +BeastPosition and player 2 mirrored at -BeastPosition. Returns the
        // duration chosen in Start.
        if (isPlayer1)
        {
            BeastAnimation.StartAnimation(new Vector3(BitBeastStats.BeastPosition, 0.455f, 0), Attack, Type);
        }
        else
        {
            BeastAnimation.StartAnimation(new Vector3(-BitBeastStats.BeastPosition, 0.455f, 0), Attack, Type);
        }
        return TimeAnimation;
    }
}
