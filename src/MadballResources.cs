/*
 * Holds string constants for the identifiers of leaderboards and achievements. Leaderboard and
 * achievement constants are mixed together in the declaration order. Nothing in this class gives
 * the order any meaning, so a lookup must go by the constant's name. The class is static, so it
 * cannot be instantiated, and it has no state. Its members are read as `MadballResources.name`.
 */
using UnityEngine;

/// <summary>
/// The values are `const`, so the compiler copies them into every call site. Code in another
/// assembly keeps the old text until it is rebuilt.
/// </summary>
public static class MadballResources
{
    /// <summary>
    /// The `leaderboard_` prefix marks the constants meant for score boards, such as leaderboards
    /// per mode, deaths, coins, player level and completed levels.
    /// </summary>
    public const string leaderboard_hard = "LEADERBOARD_HARD_ID";
    /// <summary>
    /// The `achievement_` prefix marks the constants meant for unlockable achievements. The text
    /// value, not the field name, is what a consumer would pass on.
    /// </summary>
    public const string achievement_master_of_invis = "ACHIEVEMENT_MASTER_OF_INVIS_ID";
    public const string leaderboard_wall = "LEADERBOARD_WALL_ID";
    public const string achievement_flawless_madness = "ACHIEVEMENT_FLAWLESS_MADNESS_ID";
    public const string leaderboard_normal = "LEADERBOARD_NORMAL_ID";
    public const string leaderboard_pillars = "LEADERBOARD_PILLARS_ID";
    public const string leaderboard_spin = "LEADERBOARD_SPIN_ID";
    public const string achievement_the_secret = "ACHIEVEMENT_THE_SECRET_ID";
    public const string achievement_the_die_hard = "ACHIEVEMENT_THE_DIE_HARD_ID";
    public const string achievement_master_of_dark = "ACHIEVEMENT_MASTER_OF_DARK_ID";
    public const string leaderboard_deaths = "LEADERBOARD_DEATHS_ID";
    public const string achievement_true_sight = "ACHIEVEMENT_TRUE_SIGHT_ID";
    public const string leaderboard_invis = "LEADERBOARD_INVIS_ID";
    public const string achievement_a_little_mad = "ACHIEVEMENT_A_LITTLE_MAD_ID";
    public const string achievement_just_beginning = "ACHIEVEMENT_JUST_BEGINNING_ID";
    public const string achievement_master_of_hard = "ACHIEVEMENT_MASTER_OF_HARD_ID";
    public const string achievement_master_of_normal = "ACHIEVEMENT_MASTER_OF_NORMAL_ID";
    public const string leaderboard_player_level = "LEADERBOARD_PLAYER_LEVEL_ID";
    public const string achievement_master_of_inverse = "ACHIEVEMENT_MASTER_OF_INVERSE_ID";
    public const string achievement_the_gold_digger = "ACHIEVEMENT_THE_GOLD_DIGGER_ID";
    public const string leaderboard_completed_levels = "LEADERBOARD_COMPLETED_LEVELS_ID";
    public const string achievement_master_of_spin = "ACHIEVEMENT_MASTER_OF_SPIN_ID";
    public const string achievement_absolutely_insane = "ACHIEVEMENT_ABSOLUTELY_INSANE_ID";
    public const string achievement_the_tryhard = "ACHIEVEMENT_THE_TRYHARD_ID";
    public const string achievement_master_of_wall = "ACHIEVEMENT_MASTER_OF_WALL_ID";
    public const string leaderboard_dark = "LEADERBOARD_DARK_ID";
    public const string leaderboard_inverse = "LEADERBOARD_INVERSE_ID";
    public const string achievement_master_of_pillars = "ACHIEVEMENT_MASTER_OF_PILLARS_ID";
    public const string leaderboard_simple = "LEADERBOARD_SIMPLE_ID";
    public const string leaderboard_coins = "LEADERBOARD_COINS_ID";
    public const string achievement_truly_mad = "ACHIEVEMENT_TRULY_MAD_ID";
}
