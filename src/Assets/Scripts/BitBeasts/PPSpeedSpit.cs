using UnityEngine;

public class PPSpeedSpit : Moves
{
    // Start is called before the first frame update
    void Start()
    {
        Attack = BitBeastStats.PPSeedSpit;
        Name = "Speed Spit";
        Type = Types.Grass;
        TimeAnimation = BitBeastStats.LeapTimeAnimation;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override float Play(bool isPlayer1)
    {
        // Player 1 plays at +BeastPosition and player 2 mirrored at -BeastPosition. Returns the
        // LeapTimeAnimation duration from Start.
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
