using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
    static int Count(string id) { return GoogleGameCenter.unlocked.Count(a => a == id); }

    [Fact]
    public void AchievementsUnlockOnceAtTheirThresholds()
    {
        // Starts from a fresh game with an empty unlock log, so each count below sees only the
        // calls made in this test.
        NewGame();
        GoogleGameCenter.unlocked.Clear();
        var deer = new GameObject("Deer7");
        // Ten deer kills with a headshot only on the second one; this should unlock first kill,
        // first headshot and ten deer once each.
        for (int i = 0; i < 10; i++) HuntsmanGameCentre.achievements_AnimalDead(deer, i == 1, false);
        Assert.Equal(1, Count(AnimalsConstants.achievement_first_kill));
        Assert.Equal(1, Count(AnimalsConstants.achievement_first_headshot));
        Assert.Equal(1, Count(AnimalsConstants.achievement_kill_10_deer));
        // An eleventh deer kill must not unlock the ten-deer achievement again.
        HuntsmanGameCentre.achievements_AnimalDead(deer, false, false);
        Assert.Equal(1, Count(AnimalsConstants.achievement_kill_10_deer));
        // With the saved headshot count at 49, one more headshot reaches the 50 needed.
        PlayerPrefs.SetInt(AnimalsConstants.KEY_ACHIEVEMENT_SHARP_SHOOT_HUNTER, 49);
        // A zebra kill counts toward headshots but must not add to the deer achievement.
        HuntsmanGameCentre.achievements_AnimalDead(new GameObject("Zebra1"), true, false);
        Assert.Equal(1, Count(AnimalsConstants.achievement_sharp_shoot_hunter_50_headshots));
        Assert.Equal(1, Count(AnimalsConstants.achievement_kill_10_deer));

        // Reporting 13 levels twice unlocks the 5- and 12-level achievements once each and not the
        // 20-level one.
        HuntsmanGameCentre.achievements_levelsCompleted(13);
        HuntsmanGameCentre.achievements_levelsCompleted(13);
        Assert.Equal(1, Count(AnimalsConstants.achievement_beginner_5_Levels));
        Assert.Equal(1, Count(AnimalsConstants.achievement_ameatur_12_levels));
        Assert.Equal(0, Count(AnimalsConstants.achievement_pro_20_levels));

        // Two walk kills still give the first-walk-kill achievement only once.
        HuntsmanGameCentre.achievements_walkAndHunt();
        HuntsmanGameCentre.achievements_walkAndHunt();
        Assert.Equal(1, Count(AnimalsConstants.achievement_killer_walker_First_Walk_kill));
    }
}
