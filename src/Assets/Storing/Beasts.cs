/*
 * Base for the fighters: holds health, attack, type and three moves, and Move1 to Move3 return
 * each move's Play result, which Battling waits on. Subclasses set the stats in their own Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Beasts : MonoBehaviour
{
    protected int health;
    protected int maxHealth;
    protected float attack;
    public List<Moves> movesList;
    protected Types Type;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual float Move1(bool isPlayer1)
    {
        return movesList[0].Play(isPlayer1);
    }

    public virtual float Move2(bool isPlayer1)
    {
        return movesList[1].Play(isPlayer1);
    }

    public virtual float Move3(bool isPlayer1)
    {
        return movesList[2].Play(isPlayer1);
    }



    public int GetHealth()
    {
        return health;
    }

    /// <summary>
    /// Adds a signed amount and caps the result at maxHealth, with no lower bound: 100 + 30 at a
    /// max of 110 gives 110, and health may fall below zero, which Battling treats as a loss.
    /// </summary>
    public void ChangeHealth(int changeInHealth)
    {
        health = health + changeInHealth;
        if (maxHealth < health)
        {
            health = maxHealth;
        }
    }

    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    public Types GetType()
    {
        return Type;
    }

}
