using UnityEngine;

public class SpicyBull : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // maxHealth copies the starting health, so heals can't go above 130.
        health = BitBeastStats.SpicyBullsHealth;
        attack = BitBeastStats.SpicyBullsAttack;
        Type = Types.Fire;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
