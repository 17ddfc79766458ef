/*
 * Holds the PlayerPrefs key names and the achievement, leaderboard and analytics strings as
 * constants, the per-level tables, and static fields that last for the whole run. A load hook
 * resets the run's counters and reads back the saved cash, XP, tutorial flag and equipped weapon
 * before any scene loads. Other scripts use these tables directly: CharacterDamage compares
 * TotalKills with NumberOfKillsInEachLevels at currentLevelNumber - 1, and GamePlayScene searches
 * the objective texts to pick each level's species and its headshot rule.
 */
using UnityEngine;

/// <summary>
/// Keys, level data and the state the scripts share. Every level array is indexed by level
/// number - 1, for the 30 levels.
/// </summary>
public class AnimalsConstants
{
    /// <summary>
    /// The saved data is stored under these string values, not under the constant names. If a value
    /// changes, progress saved under the old key is no longer read.
    /// </summary>
    public const string KEY_TOTAL_CASH = "totalCash";
    public const string KEY_TOTAL_XP = "totalXP";
    public const string KEY_IS_TUTORIAL_DONE = "isTutorialDone";
    public const string KEY_IS_STORE_TUTORIAL_DONE = "isStoreTutorialDone";
    public const string KEY_EQUIPED_WEAPON = "equipedWeapon";
    /// <summary>
    /// This is used as a prefix with the weapon's index appended, so GameManager's
    /// KEY_WEAPON_PURCHASED + 0 gives the key "weaponPurchased0".
    /// </summary>
    public const string KEY_WEAPON_PURCHASED = "weaponPurchased";
    public const string KEY_LAST_PLAYED_LEVEL = "lastPlayedLevel";
    public const string KEY_NOADS = "noAds";
    public const string KEY_OFFER1 = "offer1";
    public const string KEY_OFFER1Count = "offer1Count";
    public const string KEY_ACHIEVEMENT_FIRSTKILL = "achFirstKill";
    public const string KEY_ACHIEVEMENT_FIRSTHEADSHOT = "achFirstHeadshot";
    public const string KEY_ACHIEVEMENT_SHARP_SHOOT_HUNTER = "achSharpShootHunter";
    public const string KEY_ACHIEVEMENT_KILL10DEER = "achKill10Deer";
    public const string KEY_ACHIEVEMENT_KILL5ZEEBRA = "achKill5Zebra";
    public const string KEY_ACHIEVEMENT_KILL10BUFFALO = "achKill10Buffalo";
    public const string KEY_ACHIEVEMENT_LION_CATCHER = "achLionCatcher";
    public const string KEY_ACHIEVEMENT_LEGENDARY_HUNTS = "achLegendaryHunts";
    public const string KEY_ACHIEVEMENT_CLEAR5LEVELS = "achClear5Levels";
    public const string KEY_ACHIEVEMENT_CLEAR12LEVELS = "achClear12Levels";
    public const string KEY_ACHIEVEMENT_CLEAR20LEVELS = "achClear20Levels";
    public const string KEY_ACHIEVEMENT_KING_OF_HUNTERS = "achKingOfHunters";
    public const string KEY_ACHIEVEMENT_KILLER_WALKER = "achKillerWalker";

    /// <summary>
    /// Go by the string values, not the names; for example, achievement_ameatur_12_levels holds
    /// "achievement_amateur_12_levels".
    /// </summary>
    public const string achievement_first_kill = "achievement_first_kill";
    public const string achievement_first_headshot = "achievement_first_headshot";
    public const string achievement_sharp_shoot_hunter_50_headshots = "achievement_sharp_shoot_hunter_50_headshots";
    public const string achievement_kill_10_deer = "achievement_kill_10_deer";
    public const string achievement_kill_5_zebras = "achievement_kill_5_zebras";
    public const string achievement_kill_10_buffaloes = "achievement_kill_10_buffaloes";
    public const string achievement_lion_catcher_50_lions = "achievement_lion_catcher_50_lions";
    public const string achievement_legendary_hunts_200_animals = "achievement_legendary_hunts_200_animals";
    public const string achievement_beginner_5_Levels = "achievement_beginner_5_levels";
    public const string achievement_ameatur_12_levels = "achievement_amateur_12_levels";
    public const string achievement_pro_20_levels = "achievement_pro_20_levels";
    public const string achievement_king_of_hunters_30_levels = "achievement_king_of_hunters_30_levels";
    public const string achievement_killer_walker_First_Walk_kill = "achievement_killer_walker_first_walk_kill";
    public const string LeaderboardID = "leaderboard_total_xp";

    /// <summary>
    /// Each prefix ends in a colon, ready for the action, event or screen name to be appended.
    /// </summary>
    public const string ANALYTIC_KEY_BTN_ACTION = "BtnAction:";
    public const string ANALYTIC_KEY_EVENT = "Event:";
    public const string ANALYTIC_KEY_SCREEN = "Screen:";
    public const string ANALYTIC_KEY_TUTORIAL = "Tutorial:";

    /// <summary>
    /// The level number starts at 1, so every level table is read at currentLevelNumber - 1.
    /// </summary>
    public static int currentLevelNumber;
    public static int currentSelectedGunIndex;
    public static int totalCash;
    public static int totalXP;
    public static int isTutorialDone;
    /// <summary>
    /// Each kill adds one, and CharacterDamage ends the level when this count equals the level's
    /// target exactly.
    /// </summary>
    public static int TotalKills;
    public static bool isNextPressed;
    public static int levelEndAdCount;
    /// <summary>
    /// This is the only field here with an initializer, and LoadSavedProgress does not reset it.
    /// </summary>
    public static int rewardedCashValue = 100;

    /// <summary>
    /// Each text names exactly one species, in the forms Deer, Zebra(s), Buffalo(es) or Lion(s),
    /// and a level counts as a headshot level when its text contains "headshots". The number in
    /// each text matches NumberOfKillsInEachLevels.
    /// </summary>
    public static string[] EachLevelObjective = {
        "Hunt 2 Deer", "Hunt 2 Deer", "Hunt 3 Zebras", "Hunt 2 Buffaloes", "Hunt 2 Deer with headshots",
        "Hunt 3 Zebras", "Hunt 3 Buffaloes", "Hunt 2 Lions", "Hunt 3 Deer", "Hunt 2 Zebras with headshots",
        "Hunt 4 Deer", "Hunt 3 Buffaloes", "Hunt 3 Lions", "Hunt 4 Zebras", "Hunt 3 Deer with headshots",
        "Hunt 4 Buffaloes", "Hunt 3 Lions", "Hunt 5 Deer", "Hunt 4 Zebras", "Hunt 3 Lions with headshots",
        "Walk and hunt 2 Deer", "Walk and hunt 3 Zebras", "Walk and hunt 3 Buffaloes", "Walk and hunt 2 Lions", "Walk and hunt 3 Deer with headshots",
        "Walk and hunt 4 Zebras", "Walk and hunt 4 Buffaloes", "Walk and hunt 3 Lions", "Walk and hunt 5 Deer", "Walk and hunt 4 Lions with headshots" };
    /// <summary>
    /// For example, level 3 needs 3 kills, so with the two extra animals GamePlayScene places 5
    /// animals there.
    /// </summary>
    public static int[] NumberOfKillsInEachLevels = { 2, 2, 3, 2, 2, 3, 3, 2, 3, 2, 4, 3, 3, 4, 3, 4, 3, 5, 4, 3, 2, 3, 3, 2, 3, 4, 4, 3, 5, 4 };
    /// <summary>
    /// The time grows by 10 every two levels up to 180, then drops back to 150 at level 21, the
    /// first walking level.
    /// </summary>
    public static int[] TimeInSeconds = { 90, 90, 100, 100, 110, 110, 120, 120, 130, 130, 140, 140, 150, 150, 160, 160, 170, 170, 180, 180, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240 };
    /// <summary>
    /// Level n pays 80 + 20n cash: 100 for level 1 and 680 for level 30.
    /// </summary>
    public static int[] Cash = { 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300, 320, 340, 360, 380, 400, 420, 440, 460, 480, 500, 520, 540, 560, 580, 600, 620, 640, 660, 680 };
    /// <summary>
    /// Level n gives 40 + 10n XP: 50 for level 1 and 340 for level 30.
    /// </summary>
    public static int[] XP = { 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250, 260, 270, 280, 290, 300, 310, 320, 330, 340 };

    /// <summary>The zoom slider's factor for each weapon in the store.</summary>
    public static float[] zoomXValues = { 2, 3, 4, 6, 8 };
    public static int[] inAppBundleCashValues = { 1000, 3000, 7000, 15000 };

    /// <summary>
    /// The game's start: the shared state starts over and the saved progress is read back before
    /// the first scene loads, so every script sees it.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void LoadSavedProgress()
    {
        // Every launch starts at level 1; the saved last-played-level key is not read here.
        currentLevelNumber = 1;
        TotalKills = 0;
        isNextPressed = false;
        levelEndAdCount = 0;
        // GetInt without a default returns 0 for a missing key, so a first launch starts with no
        // cash, no XP, the tutorial not done and weapon index 0.
        totalCash = PlayerPrefs.GetInt(KEY_TOTAL_CASH);
        totalXP = PlayerPrefs.GetInt(KEY_TOTAL_XP);
        isTutorialDone = PlayerPrefs.GetInt(KEY_IS_TUTORIAL_DONE);
        currentSelectedGunIndex = PlayerPrefs.GetInt(KEY_EQUIPED_WEAPON);
    }
}
