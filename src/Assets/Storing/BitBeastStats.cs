/*
 * Holds the tuning numbers read at runtime: each beast's Start copies its health and attack, each
 * move's Start copies its power and animation time, and Battling reads health and position.
 */
using UnityEngine;

//Public class that holds attack values for tweaking the spreadsheet
public static class BitBeastStats
{
    /// <summary>
    /// Beasts stand at x = ±5.4, and the moves aim at that same x.
    /// </summary>
    public static float BeastPosition = 5.4f;
    /// <summary>
    /// Health-bar fill speed per second; 0.5 means a full bar empties in two seconds.
    /// </summary>
    public static float TimeToTakeDamage = .5f;
    /// <summary>
    /// Animation times are the seconds Battling waits, with the buttons locked, before the turn
    /// passes.
    /// </summary>
    public static float HealTimeAnimation = 1.75f;

    /// <summary>
    /// These health values also fill Battling's max-health list, so the health bars divide by them.
    /// </summary>
    public static int DapperWoodChucksHealth = 120;
    public static float DapperWoodChucksAttack = 50f;
    public static float DWCWaterGun = 30f;
    public static float WaterGunTimeAnimation = 0f;
    public static float DWCWoodSpit = 35f;
    public static float DWCEatWood = 30f;

    public static int HauntedSkunksHealth = 100;
    public static float HauntedSkunksAttack = 60f;
    public static float HSHaunting = 35f;
    public static float HauntingTimeAnimation = 2f;
    public static float HSScratch = 25f;
    public static float HSStinkSpray = 35f;

    public static int JumpyWombatsHealth = 110;
    public static float JumpyWombatsAttack = 55f;
    public static float JWLeap = 30f;
    public static float LeapTimeAnimation = 4.5f;
    public static float JWBite = 35f;
    public static float JWDig = 30f;
    public static float DigTimeAnimation = 2.5f;

    public static int LazyApesHealth = 150;
    public static float LazyApesAttack = 40f;
    public static float LAPunchyFist = 35f;
    public static float LAStoneToss = 30f;
    public static float LABananaBreak = 35f;

    public static int PerplexedParakeetsHealth = 100;
    public static float PerplexedParakeetsAttack = 60f;
    public static float PPPeck = 35f;
    public static float PPPerplexion = 30f;
    public static float PPSeedSpit = 25f;
   
    public static int SpicyBullsHealth = 130;
    public static float SpicyBullsAttack = 50f;
    public static float SPFireSpit = 35f;
    public static float SPChargingHorn = 40f;
    public static float SPCampFire = 20f;

    public static int TipsyFoxesHealth = 110;
    public static float TipsyFoxesAttack = 55f;
    public static float TFSoaringSake = 30f;
    public static float TFSmirnoffScratch = 25f;
    public static float TFCuringCasamigos = 20f;

}
