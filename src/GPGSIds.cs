/// <summary>
/// Holds ten achievement identifiers as const strings, each value being ACHIEVEMENT_ID_ plus the
/// field name after achievement_, in upper case. Because they are consts, each value is copied into
/// calling code at compile time, so a change here reaches callers only once they are rebuilt.
/// </summary>
public static class GPGSIds
{
    public const string achievement_career_started = "ACHIEVEMENT_ID_CAREER_STARTED";
    public const string achievement_cash_in_the_bank = "ACHIEVEMENT_ID_CASH_IN_THE_BANK";
    public const string achievement_driver_in_the_air = "ACHIEVEMENT_ID_DRIVER_IN_THE_AIR";
    public const string achievement_furious_driver = "ACHIEVEMENT_ID_FURIOUS_DRIVER";
    public const string achievement_royalty = "ACHIEVEMENT_ID_ROYALTY";
    public const string achievement_racing_champ = "ACHIEVEMENT_ID_RACING_CHAMP";
    public const string achievement_cash_in_the_pocket = "ACHIEVEMENT_ID_CASH_IN_THE_POCKET";
    public const string achievement_driving_star = "ACHIEVEMENT_ID_DRIVING_STAR";
    public const string achievement_expert_rider = "ACHIEVEMENT_ID_EXPERT_RIDER";
    public const string achievement_street_champ = "ACHIEVEMENT_ID_STREET_CHAMP";
}
