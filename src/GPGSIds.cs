/// <summary>
/// The constant names are what code refers to. The string values must equal the identifiers
/// registered with Google Play Games Services.
/// </summary>
public static class GPGSIds{

    public const string achievement_hiscore__beginner = "ACHIEVEMENT_ID_BEGINNER";/* Achievement ID*/
    public const string achievement_hiscore__master = "ACHIEVEMENT_ID_MASTER";/* Achievement ID*/
    public const string achievement_hiscore__pro = "ACHIEVEMENT_ID_PRO";/* Achievement ID*/

    public const string leaderboard_hiscores = "LEADERBOARD_ID_HISCORES";/* Leaderboard ID*/
    public const string achievement_hiscore__brirario = "ACHIEVEMENT_ID_TOP";/* Achievement ID*/
    public const string achievement_hiscore__amateur = "ACHIEVEMENT_ID_AMATEUR";/* Achievement ID*/
    public const string achievement_hiscore__hobbyist = "ACHIEVEMENT_ID_HOBBYIST";/* Achievement ID*/

}
