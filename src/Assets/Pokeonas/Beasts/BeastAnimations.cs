/*
 * Base class for move animations that turns a finished animation into a health change on one of
 * two beasts. A subclass stores Attack and MoveType, then calls FindIfPlayer1, which refreshes
 * playerList from the Battling component. DamagePlayer or HealPlayer then apply the change and
 * start the health-bar coroutine.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeastAnimations : MonoBehaviour
{
    protected List<Beasts> playerList;
    protected Battling Battling;
    protected float Attack;
    protected Types MoveType;

    // Start is called before the first frame update
    void Start()
    {
        Battling = GameObject.FindWithTag("Game").GetComponent<Battling>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void StartAnimation(Vector3 destination, float attack, Types moveType)
    {
    }

    protected void SetPlayerList()
    {
        playerList = Battling.GetPlayerList();
    }

    /// <summary>
    /// Index 0 is the beast on the negative-x side, and damage goes to the beast at the
    /// destination.
    /// </summary>
    protected void DamagePlayer(bool isPlayer1)
    {
        if (isPlayer1)
        {
            playerList[0].ChangeHealth(Atacking.CalculateDamage(Attack, MoveType, playerList[0].GetType()));
            StartCoroutine(Battling.UpdateHealthBar(0));
            print(Atacking.CalculateTypeAdvantage(MoveType, playerList[0].GetType()));
            print(Atacking.CalculateDamage(Attack, MoveType, playerList[0].GetType()));
        }
        else
        {
            playerList[1].ChangeHealth(Atacking.CalculateDamage(Attack, MoveType, playerList[1].GetType()));
            StartCoroutine(Battling.UpdateHealthBar(1));
        }
    }

    /// <summary>
    /// Heals the beast opposite the destination side, so a move aimed at index 0 heals index 1.
    /// </summary>
    protected void HealPlayer(bool isPlayer1)
    {
        if (isPlayer1)
        {
            playerList[1].ChangeHealth(Mathf.RoundToInt(Attack));
            StartCoroutine(Battling.UpdateHealthBar(1));
        }
        else
        {
            playerList[0].ChangeHealth(Mathf.RoundToInt(Attack));
            StartCoroutine(Battling.UpdateHealthBar(0));
        }
    }

    protected bool FindIfPlayer1(float position)
    {
        SetPlayerList();

        // A position of exactly 0 does not count as player 1.
        if (position < 0)
        {
            return true;
        }
        return false;
    }
}
