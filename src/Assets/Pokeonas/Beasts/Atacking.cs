/// <summary>
/// Turns an attack's strength and the attacking and defending types into a signed health change.
/// CalculateDamage multiplies the attack value by the multiplier from CalculateTypeAdvantage.
/// CalculateTypeAdvantage switches on the attacking type and passes the defending type to one
/// private helper per type. Each helper checks its lists top to bottom, so the first list that
/// matches decides the result. A match returns 2 for a strong matchup, 0.5 for a weak one and 0 for
/// no effect, and anything unlisted returns 1. The class keeps no state, so its methods can be
/// called in any order.
/// </summary>
public static class Atacking
{
    /// <summary>
    /// For a non-negative attackDamage the result is zero or negative. DamagePlayer passes it
    /// straight to ChangeHealth, while HealPlayer passes positive amounts, so the minus sign is
    /// what makes a hit lower health. Example: attackDamage 25 with Fire against Grass gives 25 × 2
    /// = 50, returned as -50.
    /// </summary>
    public static int CalculateDamage(float attackDamage, Types AttackingType, Types DefendingType)
    {
        // Rounding happens after the multiplier is applied. Mathf.RoundToInt sends halfway values
        // to the even integer, so 5 at 0.5 gives 2.5, rounds to 2 and is returned as -2. A
        // multiplier of 0 gives 0 whatever the attack.
        return -UnityEngine.Mathf.RoundToInt(attackDamage * CalculateTypeAdvantage(AttackingType, DefendingType));
    }

    /// <summary>
    /// Takes exactly one defending type and returns one multiplier: 2, 0.5, 0 or 1. It is public so
    /// callers can read the multiplier on its own, as DamagePlayer does when it prints it.
    /// </summary>
    public static float CalculateTypeAdvantage(Types AttackingType, Types DefendingType)
    {
        switch (AttackingType)
        {
            case Types.Normal:
                return CalculateNormalAdvantage(DefendingType);
            case Types.Fire:
                return CalculateFireAdvantage(DefendingType);
            case Types.Water:
                return CalculateWaterAdvantage(DefendingType);
            case Types.Grass:
                return CalculateGrassAdvantage(DefendingType);
            case Types.Electric:
                return CalculateElectricAdvantage(DefendingType);
            case Types.Ice:
                return CalculateIceAdvantage(DefendingType);
            case Types.Fighting:
                return CalculateFightingAdvantage(DefendingType);
            case Types.Poison:
                return CalculatePoisonAdvantage(DefendingType);
            case Types.Ground:
                return CalculateGroundAdvantage(DefendingType);
            case Types.Flying:
                return CalculateFlyingAdvantage(DefendingType);
            case Types.Psychic:
                return CalculatePsychicAdvantage(DefendingType);
            case Types.Bug:
                return CalculateBugAdvantage(DefendingType);
            case Types.Rock:
                return CalculateRockAdvantage(DefendingType);
            case Types.Ghost:
                return CalculateGhostAdvantage(DefendingType);
            case Types.Dragon:
                return CalculateDragonAdvantage(DefendingType);
            case Types.Dark:
                return CalculateDarkAdvantage(DefendingType);
            case Types.Steel:
                return CalculateSteelAdvantage(DefendingType);
            case Types.Fairy:
                return CalculateFairyAdvantage(DefendingType);
            // Any Types value without a case here, including a value cast from an out-of-range
            // integer, is treated as neutral instead of throwing.
            default:
                return 1f;
        }
    }

    /// <summary>
    /// Normal is neutral against every type except Rock and Steel, which halve it, and Ghost, which
    /// takes nothing.
    /// </summary>
    private static float CalculateNormalAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Rock || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Ghost)
        {
            return 0f;
        }
        return 1f;
    }

    /// <summary>
    /// None of Fire's strong types appear in its weak list, so the order of the two checks does not
    /// change any result.
    /// </summary>
    private static float CalculateFireAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Grass || DefendingType == Types.Ice || DefendingType == Types.Bug || DefendingType == Types.Steel)
        {
            return 2f;
        }
        if (DefendingType == Types.Fire || DefendingType == Types.Water || DefendingType == Types.Rock || DefendingType == Types.Dragon)
        {
            return 0.5f;
        }
        return 1f;
    }

    private static float CalculateWaterAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Fire || DefendingType == Types.Ground || DefendingType == Types.Rock)
        {
            return 2f;
        }
        if (DefendingType == Types.Water || DefendingType == Types.Grass || DefendingType == Types.Dragon)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Grass has one of the longest halving lists, seven types, so outside Water, Ground and Rock a
    /// Grass move is usually halved.
    /// </summary>
    private static float CalculateGrassAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Water || DefendingType == Types.Ground || DefendingType == Types.Rock)
        {
            return 2f;
        }
        if (DefendingType == Types.Fire || DefendingType == Types.Grass || DefendingType == Types.Poison || DefendingType == Types.Flying || DefendingType == Types.Bug || DefendingType == Types.Dragon || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Ground is checked after both other lists and appears in neither, so it always reaches the 0
    /// branch.
    /// </summary>
    private static float CalculateElectricAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Water || DefendingType == Types.Flying)
        {
            return 2f;
        }
        if (DefendingType == Types.Grass || DefendingType == Types.Electric || DefendingType == Types.Dragon)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Ground)
        {
            return 0f;
        }
        return 1f;
    }

    private static float CalculateIceAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Grass || DefendingType == Types.Ground || DefendingType == Types.Flying || DefendingType == Types.Dragon)
        {
            return 2f;
        }
        if (DefendingType == Types.Fire || DefendingType == Types.Water || DefendingType == Types.Ice || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Example: Fighting against Steel matches the first list and returns 2. Against Ghost it falls
    /// through both lists and returns 0, so CalculateDamage yields 0 for any attack value.
    /// </summary>
    private static float CalculateFightingAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Normal || DefendingType == Types.Ice || DefendingType == Types.Rock || DefendingType == Types.Dark || DefendingType == Types.Steel)
        {
            return 2f;
        }
        if (DefendingType == Types.Poison || DefendingType == Types.Flying || DefendingType == Types.Psychic || DefendingType == Types.Bug || DefendingType == Types.Fairy)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Ghost)
        {
            return 0f;
        }
        return 1f;
    }

    /// <summary>
    /// Steel is the only type Poison cannot affect; Ghost and Rock merely halve it.
    /// </summary>
    private static float CalculatePoisonAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Grass || DefendingType == Types.Fairy)
        {
            return 2f;
        }
        if (DefendingType == Types.Poison || DefendingType == Types.Ground || DefendingType == Types.Rock || DefendingType == Types.Ghost)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Steel)
        {
            return 0f;
        }
        return 1f;
    }

    /// <summary>
    /// Flying gets 0 here, so a Ground move against Flying always deals no damage once
    /// CalculateDamage multiplies by it.
    /// </summary>
    private static float CalculateGroundAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Fire || DefendingType == Types.Electric || DefendingType == Types.Poison || DefendingType == Types.Rock || DefendingType == Types.Steel)
        {
            return 2f;
        }
        if (DefendingType == Types.Grass || DefendingType == Types.Bug)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Flying)
        {
            return 0f;
        }
        return 1f;
    }

    private static float CalculateFlyingAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Grass || DefendingType == Types.Fighting || DefendingType == Types.Bug)
        {
            return 2f;
        }
        if (DefendingType == Types.Electric || DefendingType == Types.Rock || DefendingType == Types.Steel || DefendingType == Types.Bug)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Dark gets 0 here, while Dark attacking Psychic gets 2 in CalculateDarkAdvantage. The table
    /// is not symmetric, so swapping the two arguments of CalculateTypeAdvantage changes the
    /// answer.
    /// </summary>
    private static float CalculatePsychicAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Fighting || DefendingType == Types.Poison)
        {
            return 2f;
        }
        if (DefendingType == Types.Psychic || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Dark)
        {
            return 0f;
        }
        return 1f;
    }

    /// <summary>
    /// The halving condition spans two lines, and every one of the seven types it lists returns
    /// 0.5.
    /// </summary>
    private static float CalculateBugAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Grass || DefendingType == Types.Psychic || DefendingType == Types.Dark)
        {
            return 2f;
        }
        if (DefendingType == Types.Fire || DefendingType == Types.Fighting || DefendingType == Types.Poison || DefendingType == Types.Flying
            || DefendingType == Types.Ghost || DefendingType == Types.Steel || DefendingType == Types.Fairy)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Rock doubles against Flying and Bug, while Fighting, Ground and Steel halve it; Rock against
    /// Rock is unlisted and stays at 1.
    /// </summary>
    private static float CalculateRockAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Fire || DefendingType == Types.Ice || DefendingType == Types.Flying || DefendingType == Types.Bug)
        {
            return 2f;
        }
        if (DefendingType == Types.Fighting || DefendingType == Types.Ground || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Ghost against Ghost returns 2. Fire, Water, Grass and others instead halve against their own
    /// type.
    /// </summary>
    private static float CalculateGhostAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Psychic || DefendingType == Types.Ghost)
        {
            return 2f;
        }
        if (DefendingType == Types.Dark)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Normal)
        {
            return 0f;
        }
        return 1f;
    }

    /// <summary>
    /// Dragon doubles only against Dragon, so two Dragon beasts deal each other double damage.
    /// Fairy takes nothing from it.
    /// </summary>
    private static float CalculateDragonAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Dragon)
        {
            return 2f;
        }
        if (DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        if (DefendingType == Types.Fairy)
        {
            return 0f;
        }
        return 1f;
    }

    /// <summary>
    /// Dark halves against its own type as well as against Fighting and Fairy.
    /// </summary>
    private static float CalculateDarkAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Psychic || DefendingType == Types.Ghost)
        {
            return 2f;
        }
        if (DefendingType == Types.Fighting || DefendingType == Types.Dark || DefendingType == Types.Fairy)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// Steel doubles against Fairy, while CalculateFairyAdvantage halves Fairy against Steel, so
    /// the two directions of this pair point opposite ways.
    /// </summary>
    private static float CalculateSteelAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Ice || DefendingType == Types.Rock || DefendingType == Types.Fairy)
        {
            return 2f;
        }
        if (DefendingType == Types.Fire || DefendingType == Types.Water || DefendingType == Types.Electric || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        return 1f;
    }

    /// <summary>
    /// This is the last case of the switch. Its unlisted types, such as Normal and Fairy itself,
    /// fall through to 1.
    /// </summary>
    private static float CalculateFairyAdvantage(Types DefendingType)
    {
        if (DefendingType == Types.Fighting || DefendingType == Types.Dragon || DefendingType == Types.Dark)
        {
            return 2f;
        }
        if (DefendingType == Types.Fire || DefendingType == Types.Poison || DefendingType == Types.Steel)
        {
            return 0.5f;
        }
        return 1f;
    }
}
