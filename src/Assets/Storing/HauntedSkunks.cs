using UnityEngine;

public class HauntedSkunks : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // maxHealth copies the starting health, so heals can't go above 100.
        health = BitBeastStats.HauntedSkunksHealth;
        attack = BitBeastStats.HauntedSkunksAttack;
        Type = Types.Ghost;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
