using UnityEngine;

public class JumpyWombats : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // maxHealth copies the starting health, so heals can't go above 110.
        attack = BitBeastStats.JumpyWombatsAttack;
        health = BitBeastStats.JumpyWombatsHealth;
        Type = Types.Ground;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
