using UnityEngine;

public class LazyApes : Beasts
{
    // Start is called before the first frame update
    void Start()
    {
        // maxHealth copies the starting health, so heals can't go above 150.
        attack = BitBeastStats.LazyApesAttack;
        health = BitBeastStats.LazyApesHealth;
        Type = Types.Normal;
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
