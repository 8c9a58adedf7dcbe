using UnityEngine;

/// <summary>
/// Balance values are public static fields, so the Inspector does not show them and they keep their
/// values across scene reloads unless code changes them.
/// </summary>
public class GAMEDESIGN : MonoBehaviour
{
    // Constants for time reduction of ship player's shots
    public static float SHOT_TIME_INTERVAL_REDUCTION_1 = 0.2f;
    public static float SHOT_TIME_INTERVAL_REDUCTION_2 = 0f;
    // Constants for time entre shots
    public static float SHOT_TIME_INTERVAL = 0.5f;
    //Constants for the speed of ship player's shots
    public static float SHOT_NORMAL_SPEED = 10f;
    public static float SHOT_FAST_SPEED = 20f;
    public static float SHOT_FASTEST_SPEED = 30f;
    //Constants for the moves limit time
    public static int MIN_MOVES_LIMIT = 20;
    public static int MAX_MOVES_LIMIT = 40;
    public static float MOVES_TIME_INTERVAL = 30f;
    // Constants for ship player's weapon power
    public static int CURRENT_PLAYER_SHOT_POWER = 6;
    /// <summary>
    /// Both are computed once, when the class is initialised, using integer division: 6 / 2 = 3 and
    /// 6 * 2 = 12. Later changes to CURRENT_PLAYER_SHOT_POWER do not update them.
    /// </summary>
    public static int LOWER_PLAYER_SHOT_POWER = CURRENT_PLAYER_SHOT_POWER / 2;
    public static int HIGHER_PLAYER_SHOT_POWER = CURRENT_PLAYER_SHOT_POWER * 2;
    // Constants for ship plyer's shot rate
    public static float CURRENT_PLAYER_SHOT_RATE = 0.2f;
    /// <summary>
    /// This rate is the time between shots, so the lower rate is the longer gap: 0.2 * 2 = 0.4 and
    /// 0.2 / 2 = 0.1.
    /// </summary>
    public static float LOWER_PLAYER_SHOT_RATE = CURRENT_PLAYER_SHOT_RATE * 2;
    public static float HIGHER_PLAYER_SHOT_RATE = CURRENT_PLAYER_SHOT_RATE / 2;
    // Constants for ship player's movement speed
    public static int CURRENT_PLAYER_MOVEMENT_SPEED = 10;
    public static int PLAYER_MOVEMENT_SPEED_INCREASE_1 = 10;
    public static int PLAYER_MOVEMENT_SPEED_INCREASE_2 = 20;
    /// <summary>
    /// This is integer division, so 10 / 2 = 5 and 10 * 2 = 20. An odd base speed would round down.
    /// </summary>
    public static int LOWER_PLAYER_MOVEMENT_SPEED = CURRENT_PLAYER_MOVEMENT_SPEED / 2;
    public static int HIGHER_PLAYER_MOVEMENT_SPEED = CURRENT_PLAYER_MOVEMENT_SPEED * 2;
    // Constants for ship player's hp and armor
    public static int PLAYER_HP = 100;
    public static int PLAYER_SHIELD = 50;
    public static int HP_REDUCTION = -10;
    // Constants for enemy ship's weapon power
    public static int STANDARD_ENEMY_SHOT_POWER = 10;
    public static int HIGHER_ENEMY_SHOT_POWER = 15;
    // Constants for enemy ship's weapon shot speed
    public static float STANDARD_ENEMY_SHOOT_SPEED = 20f;
    // Constants for enemy ship shot frequency
    public static float STANDARD_NUMBER_OF_SHOTS = 5;
    public static float MAX_NUMBER_OF_SHOTS = 15;
    // Constants for enemy ships's hp and armor
    public static int ENEMY_HP = 50;
    public static int ENEMY_SHIELD = 20;
    // Constants for enemy ship's movement speed
    public static float STANDARD_ENEMY_SPEED = 10.0f;
    public static float HIGHER_ENEMY_SPEED = 80.0f;
    // Constants for boss hp
    public static int BOSS_HP = 200;
    public static int BOSS_SHIELD = 30;
    // Constants for boss weapon power
    public static int BOSS_SHOT_POWER = 35;
    public static int BOSS_SECONDARY_SHOT_POWER = 5;
    // Constants for boss shot frequency
    public static float NUMBER_OF_BOSS_SHOTS = 1f;
    public static float BOSS_SHOTS_INTERVAL = 10f;
    // Constants for boss secodary weapon frequency
    public static float NUMBER_OF_SECONDARY_SHOTS = 5f;
    public static float SECONDARY_SHOTS_INTERVAL = 10f;
    // Constants for secondary weapon power
    public static int SECONDARY_WEAPON_HP = 30;
    // Constants for the scores of enemy and boss ships
    public static int SCORE_ENEMY = 50;
    public static int SCORE_BOSS = 1200;
}
