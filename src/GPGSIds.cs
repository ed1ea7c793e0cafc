/// <summary>
/// Constant identifier strings for five achievements and one leaderboard, kept in one static class
/// so other code can refer to them by name.
/// </summary>
public static class GPGSIds
{
	public const string achievement_got_best_200 = "YOUR_ACHIEVEMENT_GOT_BEST_200_ID";
	public const string achievement_unlock_2_new_skins = "YOUR_ACHIEVEMENT_UNLOCK_2_NEW_SKINS_ID";
	public const string achievement_unlock_new_skin = "YOUR_ACHIEVEMENT_UNLOCK_NEW_SKIN_ID";
	public const string achievement_got_best_100 = "YOUR_ACHIEVEMENT_GOT_BEST_100_ID";
	public const string achievement_unlock_all_skines = "YOUR_ACHIEVEMENT_UNLOCK_ALL_SKINES_ID";
	public const string leaderboard_leaderboard = "YOUR_LEADERBOARD_ID";
}
