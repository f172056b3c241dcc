/// <summary>
/// Holds string constants for ten achievement identifiers and one best-score leaderboard
/// identifier, so callers refer to each ID by field name rather than repeating the literal. The
/// fields are not in numeric order: achievements 1 and 2 come after the leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
    public const string achievement_4 = "ACHIEVEMENT_4_ID";
    public const string achievement_5 = "ACHIEVEMENT_5_ID";
    public const string achievement_6 = "ACHIEVEMENT_6_ID";
    public const string achievement_7 = "ACHIEVEMENT_7_ID";
    public const string achievement_8 = "ACHIEVEMENT_8_ID";
    public const string achievement_9 = "ACHIEVEMENT_9_ID";
    public const string achievement_10 = "ACHIEVEMENT_10_ID";
    public const string leaderboard_best_score = "LEADERBOARD_BEST_SCORE_ID";
    public const string achievement_1 = "ACHIEVEMENT_1_ID";
    public const string achievement_2 = "ACHIEVEMENT_2_ID";
}
