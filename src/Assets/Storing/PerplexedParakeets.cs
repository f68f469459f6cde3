using UnityEngine;

public class PerplexedParakeets : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // maxHealth copies the starting health, so heals can't go above 100.
        attack = BitBeastStats.PerplexedParakeetsAttack;
        health = BitBeastStats.PerplexedParakeetsHealth;
        Type = Types.Flying;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
