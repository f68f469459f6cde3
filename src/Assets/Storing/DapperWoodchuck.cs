using UnityEngine;

public class DapperWoodchuck : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // Stats are set in Start. maxHealth copies the starting health, so heals cap at 120.
        health = BitBeastStats.DapperWoodChucksHealth;
        attack = BitBeastStats.DapperWoodChucksAttack;
        Type = Types.Water;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
