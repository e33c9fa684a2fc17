/// <summary>
/// Holds shared constants: PlayerPrefs key strings read by playerUtilityStore, plus timings and hit
/// and damage counts. FADE_TIME is the delay LocPicActivation and TriggerSystem wait after starting
/// a fade.
/// </summary>
public static class ConstantsCustom {
    public static readonly string OpenMainMenu = "OpenMainMenu";
    public static readonly string TotalNoOfEnimiesKilled = "totalnoofenimieskilled";
    public static readonly string UNLOCKEDLEVELSNO = "unlockedlevelsno";
    public static readonly float FADE_TIME = 2f;
    public static readonly float TYPEWRITTER_TIME = 0.04f;
    public static readonly int NOOF_HIT_TOFALL_TREE = 6;
    public static readonly int NOOF_HIT_TOKILL_ANIMAL = 5;
    public static readonly int NOOF_HIT_TOKILL_WILD_ANIMAL = 10;
    public static readonly int HEALTH_DECREASEAMOUNT_BEAR = 10;
    public static readonly int HEALTH_DECREASEAMOUNT_CROCODILE = 15;
    public static readonly string TOTAL_NOOF_TREES_YOUHAVE = "TOTAL_NOOF_TREES_YOUHAVE_";
    /// <summary>
    /// The two key strings differ, so tree and animal counts are saved under separate PlayerPrefs
    /// entries.
    /// </summary>
    public static readonly string TOTAL_NOOF_ANIMALS_YOUHAVE = "TOTAL_NOOF_TREES_ANIMALS_";
}
