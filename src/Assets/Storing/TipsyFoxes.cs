using UnityEngine;

public class TipsyFoxes : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // maxHealth copies the starting health, so heals can't go above 110.
        attack = BitBeastStats.TipsyFoxesAttack;
        health = BitBeastStats.TipsyFoxesHealth;
        Type = Types.Poison;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
