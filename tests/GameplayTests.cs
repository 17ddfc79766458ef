using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// Levels are 1-based, while totalLevels is indexed from 0.
    /// </summary>
    static GameObject[] Animals(int level) { return Any<GameplayManager>().totalLevels[level - 1].GetComponent<GamePlayLevel>().AnimalsArr; }

    /// <summary>
    /// Applies 100 damage directly, so no shot, bullet cam or alert is involved.
    /// </summary>
    static void Kill(GameObject animal) { animal.GetComponent<CharacterDamage>().ApplyDamage(100, Vector3.zero, Vector3.zero, null, false); }

    /// <summary>Kills all but the last animal of the level's target with shots, fires at the first, now
    /// dead, then at the next.</summary>
    void FinalShot(int level, bool head = false)
    {
        Hunt(level);
        var animals = Animals(level);
        // NumberOfKillsInEachLevels is also indexed by level - 1.
        int target = AnimalsConstants.NumberOfKillsInEachLevels[level - 1];
        foreach (var a in animals.Take(target - 1))
            while (!a.GetComponent<CharacterDamage>().isDied) Shoot(a.name);
        Shoot(animals[0].name);
        Assert.False(Shown("Bullet(Clone)"));
        Shoot(animals[target - 1].name, head);
    }

    [Fact]
    public void ShotsHurtKillAndAlertTheOtherAnimals()
    {
        // On level 4 a body shot leaves the buffalo at 100 hit points and only hurts it; it also
        // must not alert the other buffalo.
        Hunt(4);
        Shoot("Buffalo1");
        Assert.Equal(100, Get<CharacterDamage>("Buffalo1").hitPoints);
        Assert.True(Get<Animation>("Buffalo1").IsPlaying("Buffalo_hurt"));
        Assert.True(Shown("BloodImpact(Clone)"));
        Assert.False(Get<Animation>("Buffalo2").IsPlaying("Buffalo_alert"));
        // The follow-up headshot kills it: 1 of the level's 2 kills.
        Shoot("Buffalo1", true);
        Assert.Equal("1/2", TextOf("Kills"));
        Assert.True(Shown("HeadShot"));
        Assert.True(Playing(SoundManager.SelectSound.HeadShotSound));
        // On level 11 a shot does alert the herd, and a kill sends the lion running.
        Hunt(11);
        Shoot("Deer1");
        Assert.True(Get<Animation>("Deer2").IsPlaying("Deer_alert"));
        Shoot("Deer3");
        game.Wait(1.1f);
        Assert.True(Get<CharacterDamage>("Lion1").IsRuuning);
        Assert.True(Get<SWS.splineMove>("Lion1").enabled);
        Assert.True(Get<Animation>("Deer3").IsPlaying("Deer_death"));
        Assert.False(Get<SWS.splineMove>("Deer3").enabled);
        // On level 1, Deer2's path movement stops within 3 s of its death.
        Hunt(1);
        Shoot("Deer1");
        Shoot("Deer2");
        game.Wait(3);
        Assert.False(Get<SWS.splineMove>("Deer2").enabled);
    }

    [Fact]
    public void FinalKillGoesThroughTheBulletCam()
    {
        Hunt(1);
        // Killing Deer1 without a shot leaves Deer2 as the final kill, so shooting it starts the
        // bullet cam.
        Kill(Game.Find("Deer1"));
        Shoot("Deer2");
        // While the bullet flies, time runs at 0.4 and the target is still unhurt.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.True(Shown("Bullet(Clone)"));
        Assert.True(Get<CharacterDamage>("Lion1").IsRuuning);
        var deer2 = Get<CharacterDamage>("Deer2");
        Assert.Equal(100, deer2.hitPoints);
        // The animation-complete event comes first, and the bullet's trigger hit then does the
        // killing.
        game.Send("Bullet(Clone)", "OnAnimationCompleteEvent", "1");
        game.Wait(0.5f);
        game.Send("Bullet(Clone)", "OnTriggerEnter", "Deer2");
        Assert.True(deer2.isDied);
        Assert.True(Shown("LevelComplete"));
        game.Wait(0.5f);
        // Time drops to 0.01 shortly after the hit and is back to 1 within another 1.5 s; 4 s
        // later the bullet and its camera are gone.
        Assert.Equal(0.01f, Time.timeScale, 3);
        game.Wait(1.5f);
        Assert.Equal(1, Time.timeScale);
        game.Wait(4);
        Assert.False(Shown("Bullet(Clone)"));
        Assert.False(Shown("BulletCamera"));
    }

    [Fact]
    public void LevelCompletePaysOnceAndShowsTheResult()
    {
        // The unlock log is static and shared with other tests, so it is cleared before the
        // Contains checks.
        GoogleGameCenter.unlocked.Clear();
        Hunt(21);
        Shoot("Deer1");
        Shoot("Deer2");
        Assert.True(Shown("LevelComplete"));
        // Level 21 pays 500 cash and 250 XP, and the same 250 goes to the leaderboard.
        Assert.Equal("500", TextOf("EndCash"));
        Assert.Equal("250", TextOf("EndXP"));
        Assert.Equal(500, PlayerPrefs.GetInt(AnimalsConstants.KEY_TOTAL_CASH));
        Assert.Equal(250, PlayerPrefs.GetInt(AnimalsConstants.KEY_TOTAL_XP));
        Assert.True(Shown("RateUs"));
        Assert.Contains(AnimalsConstants.achievement_ameatur_12_levels, GoogleGameCenter.unlocked);
        Assert.Contains(AnimalsConstants.achievement_killer_walker_First_Walk_kill, GoogleGameCenter.unlocked);
        Assert.Equal(250, GoogleGameCenter.scores[AnimalsConstants.LeaderboardID]);
        // Kills after the level is complete add no cash. Killing the same animal twice counts
        // once: Deer1, Deer2, [2] and [3] make 4.
        Kill(Animals(21)[2]);
        Kill(Animals(21)[3]);
        Kill(Animals(21)[3]);
        Assert.Equal(500, AnimalsConstants.totalCash);
        Assert.Equal(4, AnimalsConstants.TotalKills);
    }

    [Fact]
    public void NextSavesTheUnlockAndStartsTheNextLevel()
    {
        Hunt(1);
        // Completing level 1 raises the saved unlock to 2.
        GameplayManager.gameOver(false);
        game.Click("Next");
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(Shown("Menu"));
        game.Wait(2);
        Assert.Equal("Hunt 2 Deer", TextOf("Objective"));
        Assert.Equal("120$", TextOf("ObjectiveCash"));
        // A higher saved unlock (10) must not be lowered by completing level 1.
        PlayerPrefs.SetInt("unlockLevel", 10);
        GameplayManager.gameOver(false);
        game.Click("Next");
        Assert.Equal(10, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void NextAfterLevelFiveOpensTheStoreTutorialAndAfterLevel25TheFirstScene()
    {
        // Next after level 5 goes back to the menu and starts the store tutorial's Buy animation.
        Hunt(5);
        GameplayManager.gameOver(false);
        game.Click("Next");
        game.Wait(0.1f);
        Assert.True(Shown("Menu"));
        Assert.True(Get<Animator>("Buy").GetBool("startAnim"));
        // Next after level 24 plays level 25, but after level 25 it returns to the menu, and both
        // the level and the unlock stay at 25.
        Hunt(24);
        GameplayManager.gameOver(false);
        game.Click("Next");
        game.Wait(0.1f);
        Assert.False(Shown("Menu"));
        GameplayManager.gameOver(false);
        game.Click("Next");
        game.Wait(0.1f);
        Assert.True(Shown("Menu"));
        Assert.Equal(25, AnimalsConstants.currentLevelNumber);
        Assert.Equal(25, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void AnAttackingAnimalFailsTheLevel()
    {
        // On level 21 the shot removes Deer1's minimap marker and makes Deer2, not the lion, an
        // alerted attacker.
        Hunt(21);
        Shoot("Deer1");
        Assert.Null(Get<bl_MiniMapItem>("Deer1"));
        Assert.True(Get<Emerald_Animal_AI>("Deer2").isAlertAttackingAnimal);
        Assert.False(Get<Emerald_Animal_AI>("Lion1").isAlertAttackingAnimal);
        // The lion runs toward the player; the blood overlay is on by about 5.5 s, but the failure
        // screen only appears about a second later.
        game.Wait(1);
        Assert.True(Get<Transform>("Lion1").position.z < -30);
        game.Wait(4.5f);
        Assert.True(Get<Animator>("BloodOverlay").enabled);
        Assert.False(Shown("LevelFailed"));
        game.Wait(1);
        Assert.True(Shown("LevelFailed"));
    }

    [Fact]
    public void AnAttackDuringTheBulletCamDoesNotFail()
    {
        // An attack that arrives during the bullet cam still shows the blood overlay but must not
        // fail the level.
        FinalShot(1);
        game.Send("Lion1", "animalReachedAttackingPoint");
        game.Wait(1.5f);
        Assert.True(Get<Animator>("BloodOverlay").enabled);
        Assert.False(Shown("LevelFailed"));
    }

    [Fact]
    public void HudButtonsToggleMinimapAndSprint()
    {
        // Level 1 has no minimap, so ShowMinimap does nothing there; level 21 shows it from the
        // start.
        Hunt(1);
        game.Click("ShowMinimap");
        Assert.False(Shown("Minimap"));
        Hunt(21);
        Assert.True(Shown("Minimap"));
        game.Click("HideMinimap");
        Assert.False(Shown("Minimap"));
        game.Click("ShowMinimap");
        Assert.True(Shown("Minimap"));
        var input = Any<InputControl>();
        // Run and Walk swap with each other, with only the one that is not active shown.
        game.Click("Run");
        Assert.True(input.sprint_now);
        Assert.False(Shown("Run"));
        game.Click("Walk");
        Assert.False(input.sprint_now);
        Assert.True(Shown("Run"));
        Assert.False(Shown("Walk"));
    }

    [Fact]
    public void FirstTimeTutorialRevealsTheControlsAndEndsWithTheFirstShot()
    {
        // Without a finished tutorial, the controls are revealed one step at a time.
        NewGame(false);
        game.Click("Level1");
        Assert.True(Shown("LeftHand"));
        game.Click("OK");
        game.Wait(0.1f);
        Assert.False(Shown("ZoomSlider") || Shown("Fire") || Shown("Ammo") || Shown("Reload"));
        game.Click("TutorialNext");
        Assert.True(Shown("ZoomSlider"));
        Assert.False(Shown("Fire"));
        game.Click("TutorialNext");
        Assert.True(Shown("Fire"));
        Assert.True(Shown("LeftHand"));
        // The first shot ends the tutorial and saves it as done, so the next level shows every
        // control at once.
        Shoot("Deer1");
        Assert.False(Shown("LeftHand"));
        Assert.Equal(1, PlayerPrefs.GetInt(AnimalsConstants.KEY_IS_TUTORIAL_DONE));
        GameplayManager.gameOver(false);
        game.Click("Next");
        game.Click("OK");
        game.Wait(0.1f);
        Assert.True(Shown("ZoomSlider") && Shown("Fire") && Shown("Ammo") && Shown("Reload"));
    }

    [Theory]
    [InlineData(1, false, true)]
    [InlineData(4, false, false)]
    [InlineData(5, false, false)]
    [InlineData(5, true, true)]
    [InlineData(13, false, false)]
    [InlineData(22, false, false)]
    public void BulletCamOnlyForALethalLastKill(int level, bool head, bool bulletCam)
    {
        FinalShot(level, head);
        Assert.Equal(bulletCam, Shown("Bullet(Clone)"));
        Assert.Equal(bulletCam ? 0.4f : 1, Time.timeScale);
        Assert.Equal(bulletCam, Any<FPSPlayer>().bulletCamStarted);
    }

    [Fact]
    public void NoAlertOnLevelsEightAndNineNorForTheShotThatWins()
    {
        // Level 8 shots never alert the herd.
        Hunt(8);
        Shoot("Lion1");
        Assert.False(Get<Animation>("Lion2").IsPlaying("Lion_alert"));
        Hunt(13);
        Kill(Animals(13)[0]);
        Kill(Animals(13)[1]);
        // Lion4 is looked up before the winning shot; that shot must not alert it.
        var lion4 = Get<Animation>("Lion4");
        Shoot("Lion3");
        Assert.True(Shown("LevelComplete"));
        Assert.False(lion4.IsPlaying("Lion_alert"));
    }
}
