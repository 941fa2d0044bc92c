/// <summary>
/// String constants that act as identifiers for ten achievements and one leaderboard, used
/// elsewhere by these names. Because they are const, each value is compiled into the code that uses
/// it, so any code that reads them must be rebuilt after a change.
/// </summary>
public static class GPGSIds
{
	public const string achievement_avoid_10_icicles = "YOUR_ACHIEVEMENT_ID_AVOID_10_ICICLES";
	public const string achievement_break_150_icicles = "YOUR_ACHIEVEMENT_ID_BREAK_150_ICICLES";
	public const string achievement_500_hits = "YOUR_ACHIEVEMENT_ID_500_HITS";
	public const string achievement_break_10_icicles = "YOUR_ACHIEVEMENT_ID_BREAK_10_ICICLES";
	public const string achievement_2500_hits = "YOUR_ACHIEVEMENT_ID_2500_HITS";
	public const string achievement_break_50_icicles = "YOUR_ACHIEVEMENT_ID_BREAK_50_ICICLES";
	public const string achievement_punch_5_eagles = "YOUR_ACHIEVEMENT_ID_PUNCH_5_EAGLES";
	public const string achievement_punch_100_eagles = "YOUR_ACHIEVEMENT_ID_PUNCH_100_EAGLES";
	public const string achievement_100_hits = "YOUR_ACHIEVEMENT_ID_100_HITS";
	public const string achievement_punch_25_eagles = "YOUR_ACHIEVEMENT_ID_PUNCH_25_EAGLES";
	public const string leaderboard_leaderboard = "YOUR_LEADERBOARD_ID";
}
