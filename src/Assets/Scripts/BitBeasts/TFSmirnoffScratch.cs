using UnityEngine;

public class TFSmirnoffScratch : Moves
{
    // Start is called before the first frame update
    void Start()
    {
        Attack = BitBeastStats.TFSmirnoffScratch;
        Name = "Smirnoff Scratch";
        Type = Types.Water;
        TimeAnimation = BitBeastStats.DigTimeAnimation;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override float Play(bool isPlayer1)
    {
        // Player 1 animates at +BeastPosition and player 2 at the mirrored -BeastPosition. Returns
        // the DigTimeAnimation duration from Start.
        if (isPlayer1)
        {
            BeastAnimation.StartAnimation(new Vector3(BitBeastStats.BeastPosition, 0.455f, 0),Attack,Type);
        }
        else
        {
            BeastAnimation.StartAnimation(new Vector3(-BitBeastStats.BeastPosition,0.455f,0),Attack,Type);
        }
        return TimeAnimation;
    }
}
