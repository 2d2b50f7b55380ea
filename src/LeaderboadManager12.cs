/// <summary>
/// Holds twenty-five achievement identifiers as const strings, none shared with GPGSIds or
/// LeaderboadManager. Each value is ACHIEVEMENT_ID_ followed by the field name without its
/// achievement_ prefix, in upper case; for example, achievement_post_to_post becomes
/// ACHIEVEMENT_ID_POST_TO_POST. Because they are consts, the compiler copies each value into every
/// place that uses it, so a change to a value here only takes effect in callers after they are
/// rebuilt. Callers choose an achievement by field name.
/// </summary>
public static class LeaderboadManager12
{
    public const string achievement_arrive_hero = "ACHIEVEMENT_ID_ARRIVE_HERO";
    public const string achievement_offroad_hero = "ACHIEVEMENT_ID_OFFROAD_HERO";
    public const string achievement_abc = "ACHIEVEMENT_ID_ABC";
    public const string achievement_bumpy_ride = "ACHIEVEMENT_ID_BUMPY_RIDE";
    public const string achievement_car_love = "ACHIEVEMENT_ID_CAR_LOVE";
    public const string achievement_adventurous = "ACHIEVEMENT_ID_ADVENTUROUS";
    public const string achievement_jackpot = "ACHIEVEMENT_ID_JACKPOT";
    public const string achievement_whizz = "ACHIEVEMENT_ID_WHIZZ";
    public const string achievement_post_to_post = "ACHIEVEMENT_ID_POST_TO_POST";
    public const string achievement_joy_ride = "ACHIEVEMENT_ID_JOY_RIDE";
    public const string achievement_big_shot = "ACHIEVEMENT_ID_BIG_SHOT";
    public const string achievement_challenger = "ACHIEVEMENT_ID_CHALLENGER";
    public const string achievement_one_up = "ACHIEVEMENT_ID_ONE_UP";
    public const string achievement_vip = "ACHIEVEMENT_ID_VIP";
    public const string achievement_kingpin = "ACHIEVEMENT_ID_KINGPIN";
    public const string achievement_checkpoint_hero = "ACHIEVEMENT_ID_CHECKPOINT_HERO";
    public const string achievement_drive_off = "ACHIEVEMENT_ID_DRIVE_OFF";
    public const string achievement_swift_ride = "ACHIEVEMENT_ID_SWIFT_RIDE";
    public const string achievement_thrill = "ACHIEVEMENT_ID_THRILL";
    public const string achievement_car_mania = "ACHIEVEMENT_ID_CAR_MANIA";
    public const string achievement_first_off = "ACHIEVEMENT_ID_FIRST_OFF";
    public const string achievement_tycoon = "ACHIEVEMENT_ID_TYCOON";
    public const string achievement_big_spender = "ACHIEVEMENT_ID_BIG_SPENDER";
    public const string achievement_spruce_up = "ACHIEVEMENT_ID_SPRUCE_UP";
    public const string achievement_lead_off = "ACHIEVEMENT_ID_LEAD_OFF";
}
