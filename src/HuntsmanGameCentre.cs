/*
 * Turns gameplay events into achievement unlocks and a leaderboard score through GoogleGameCenter,
 * and keeps all progress in PlayerPrefs so it lasts between sessions. One-shot achievements use a
 * single flag key, which is set to 1 before the unlock call. Counted achievements keep a running
 * count under one key and a second key with "isDone" appended; once that second key is set,
 * counting stops. The methods are static and share no state except PlayerPrefs, so callers only
 * need to call the right method when a kill, a level completion or the walk-and-hunt event
 * happens.
 */
using UnityEngine;


public class HuntsmanGameCentre
{
  
  /// <summary>
  /// Sends the given total straight to the leaderboard named by AnimalsConstants.LeaderboardID
  /// without keeping a local copy.
  /// </summary>
  public static void SubmitScore(int totalScore)
  {
    GoogleGameCenter.SubmitScore(AnimalsConstants.LeaderboardID, totalScore);
  }

  #region  INGAME ACHIEVEMENTS

  /// <summary>
  /// Meant to be called once per kill. The first-kill check runs on every call, and
  /// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install unlocks it on the first
  /// kill.
  /// </summary>
  public static void achievements_AnimalDead(GameObject animal, bool isHeadShot,bool isWronganimalKilled)
  {
    if(PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_FIRSTKILL)==0)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_FIRSTKILL,1);
      GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_first_kill);
    }
    if(PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_FIRSTHEADSHOT)==0 && isHeadShot)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_FIRSTHEADSHOT,1);
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_first_headshot);
    }
    // The headshot count is read and written only while its isDone flag is 0, so after the 50th
    // headshot unlocks the achievement, the stored count stays at 50.
    if(isHeadShot && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_SHARP_SHOOT_HUNTER+"isDone")==0)
    {
      int totalHeadshots= PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_SHARP_SHOOT_HUNTER);
      totalHeadshots++;
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_SHARP_SHOOT_HUNTER,totalHeadshots);
      if(totalHeadshots==50)
      {
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_sharp_shoot_hunter_50_headshots);
        PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_SHARP_SHOOT_HUNTER+"isDone",1);
      }
    }
    // The species counters form an else-if chain on the GameObject name, so at most one species
    // count grows per kill. Each condition also checks its own isDone flag, so a name whose deer
    // target is already done is still tested against Zebra, Buffalo and Lion.
    if (animal.name.Contains("Deer") && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10DEER+"isDone")==0)
    {
      int totaldeer= PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10DEER);
      totaldeer++;
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10DEER,totaldeer);
      // The test is for equality, so the unlock fires as the count goes from 9 to 10. The isDone
      // flag set with it stops this branch from running again.
      if(totaldeer==10)
      {
            GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_kill_10_deer);
          PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10DEER+"isDone",1);
      }
    }
    else
     if (animal.name.Contains("Zebra") && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL5ZEEBRA+"isDone")==0)
     {
            int totalZeebra = PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL5ZEEBRA);
            totalZeebra++;
            PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL5ZEEBRA, totalZeebra);
            if (totalZeebra == 5)
            {
                GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_kill_5_zebras);
                PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL5ZEEBRA + "isDone", 1);
            }
     }
    else
     if (animal.name.Contains("Buffalo") && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10BUFFALO+"isDone")==0)
     {
            int totalBuffalo = PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10BUFFALO);
            totalBuffalo++;
            PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10BUFFALO, totalBuffalo);
            if (totalBuffalo == 10)
            {
                GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_kill_10_buffaloes);
                PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILL10BUFFALO + "isDone", 1);
            }
     }
    else
    if (animal.name.Contains("Lion") && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_LION_CATCHER+"isDone")==0)
  {
        int totalLion = PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_LION_CATCHER);
        totalLion++;
        PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_LION_CATCHER, totalLion);
        if (totalLion == 50)
        {
            GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_lion_catcher_50_lions);
            PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_LION_CATCHER + "isDone", 1);
        }
    }
    // Counts every kill, whatever the species or headshot state, and unlocks at exactly 200.
    if(PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_LEGENDARY_HUNTS+"isDone")==0)
    {
      int totalkills= PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_LEGENDARY_HUNTS);
      totalkills++;
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_LEGENDARY_HUNTS,totalkills);
       if(totalkills==200)
      {
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_legendary_hunts_200_animals);
        PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_LEGENDARY_HUNTS+"isDone",1);
      }
    }
  }

  /// <summary>
  /// The thresholds use &gt;=, so one call can unlock several achievements at once. For example,
  /// with currentLevelNumber 13 the 5-level and 12-level achievements both unlock, while 20 and 30
  /// stay locked. Each flag is set before its unlock call, so repeating a call with the same level
  /// does nothing.
  /// </summary>
  public static void achievements_levelsCompleted(int currentLevelNumber)
  {
    if(currentLevelNumber>=5 && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_CLEAR5LEVELS)==0)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_CLEAR5LEVELS,1);
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_beginner_5_Levels);
    }
    if(currentLevelNumber>=12 && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_CLEAR12LEVELS)==0)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_CLEAR12LEVELS,1);
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_ameatur_12_levels);
    }
    if(currentLevelNumber>=20 && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_CLEAR20LEVELS)==0)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_CLEAR20LEVELS,1);
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_pro_20_levels);
    }
    if(currentLevelNumber>=30 && PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KING_OF_HUNTERS)==0)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KING_OF_HUNTERS,1);
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_king_of_hunters_30_levels);
    }
  }

  /// <summary>
  /// Only the first call unlocks the achievement; later calls find the flag at 1 and do nothing.
  /// </summary>
  public static void achievements_walkAndHunt()
  {
    if(PlayerPrefs.GetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILLER_WALKER)==0)
    {
      PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_KILLER_WALKER,1);
        GoogleGameCenter.unlockAchievement(AnimalsConstants.achievement_killer_walker_First_Walk_kill);
    }
  }
  #endregion

}
