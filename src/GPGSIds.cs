/// <summary>
/// Groups ten achievement identifiers and one leaderboard identifier as const strings. Being
/// constants, their values are copied into each referencing assembly at compile time, so changing
/// one needs its users to be rebuilt.
/// </summary>
public static class GPGSIds
{
	public const string achievement_double_trouble = "ACHIEVEMENT_ID_DOUBLE_TROUBLE";
	public const string achievement_catch_the_car = "ACHIEVEMENT_ID_CATCH_THE_CAR";
	public const string achievement_the_best_driver = "ACHIEVEMENT_ID_THE_BEST_DRIVER";
	public const string achievement_basic_car = "ACHIEVEMENT_ID_BASIC_CAR";
	public const string achievement_champion = "ACHIEVEMENT_ID_CHAMPION";
	public const string achievement_medal_collecter = "ACHIEVEMENT_ID_MEDAL_COLLECTER";
	public const string achievement_crash_master = "ACHIEVEMENT_ID_CRASH_MASTER";
	public const string achievement_new_challenge = "ACHIEVEMENT_ID_NEW_CHALLENGE";
	public const string achievement_master = "ACHIEVEMENT_ID_MASTER";
	public const string achievement_the_leveller = "ACHIEVEMENT_ID_THE_LEVELLER";
	public const string leaderboard_best_score = "LEADERBOARD_ID_BEST_SCORE";
}
