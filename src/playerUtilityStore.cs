/// <summary>
/// Static wrappers over PlayerPrefs for three saved integers: the unlocked level number, the animal
/// count and the tree count. Each getter writes a default when its key is missing, 1 for levels and
/// 0 for the counts, and then reads the value back. So the first read also creates the key.
/// </summary>
public class playerUtilityStore : UnityEngine.MonoBehaviour {
    public static void SetUnlockedLevelNo(int levelunlocked) {
        // The value is stored as given, and nothing here stops it from going down or below 1.
        UnityEngine.PlayerPrefs.SetInt(ConstantsCustom.UNLOCKEDLEVELSNO, levelunlocked);
    }
    public static int GetUnlockedLevelNo() {
        if (!UnityEngine.PlayerPrefs.HasKey(ConstantsCustom.UNLOCKEDLEVELSNO)) {
            // A first run therefore starts with level 1 unlocked.
            UnityEngine.PlayerPrefs.SetInt(ConstantsCustom.UNLOCKEDLEVELSNO, 1);
        }
        return UnityEngine.PlayerPrefs.GetInt(ConstantsCustom.UNLOCKEDLEVELSNO);
    }
    public static void SetNoOfAnimalsYouHave(int noofanimals) {
        UnityEngine.PlayerPrefs.SetInt(ConstantsCustom.TOTAL_NOOF_ANIMALS_YOUHAVE, noofanimals);
    }
    public static int GetNoOfAnimalsYouHave() {
        if (!UnityEngine.PlayerPrefs.HasKey(ConstantsCustom.TOTAL_NOOF_ANIMALS_YOUHAVE)) {
            UnityEngine.PlayerPrefs.SetInt(ConstantsCustom.TOTAL_NOOF_ANIMALS_YOUHAVE, 0);
        }
        return UnityEngine.PlayerPrefs.GetInt(ConstantsCustom.TOTAL_NOOF_ANIMALS_YOUHAVE);
    }
    public static void SetTotalNoOfTreesYouHave(int nooftrees) {
        UnityEngine.PlayerPrefs.SetInt(ConstantsCustom.TOTAL_NOOF_TREES_YOUHAVE, nooftrees);
        // Reading the value back for the log shows what PlayerPrefs now holds under the tree key.
        UnityEngine.Debug.Log("Total no of trees you have : " + UnityEngine.PlayerPrefs.GetInt(ConstantsCustom.TOTAL_NOOF_TREES_YOUHAVE));
    }
    public static int GetTotalNoOfTreesYouHave() {
        if (!UnityEngine.PlayerPrefs.HasKey(ConstantsCustom.TOTAL_NOOF_TREES_YOUHAVE)) {
            UnityEngine.PlayerPrefs.SetInt(ConstantsCustom.TOTAL_NOOF_TREES_YOUHAVE, 0);
        }
        return UnityEngine.PlayerPrefs.GetInt(ConstantsCustom.TOTAL_NOOF_TREES_YOUHAVE);
    }
}
