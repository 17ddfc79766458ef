/*
 * Checks the in-level world: the touch-driven view and its limits, the zoom label, animal
 * animations and path-following, attack events, effects, the real-time timer, menu scrolling, and
 * screen-based sizes. Tests move time with simulated waits, and where they call components
 * directly they do so to reach a state, such as a held drag, that a single Drag call does not
 * leave behind. The camera checks allow for a small breathing sway unless a drag is being held.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Builds a pointer event at a screen position, to call the look panel's drag handlers
    /// directly.
    /// </summary>
    static PointerEventData At(float x, float y) { return new PointerEventData { position = new Vector2(x, y) }; }

    /// <summary>The view's angles, give or take the breathing sway.</summary>
    static void View(float pitch, float yaw, float within = 0.05f)
    {
        var angles = Game.Find("MainCamera").transform.eulerAngles;
        Assert.Equal(pitch, angles.x, within);
        Assert.Equal(yaw, angles.y, within);
    }

    /// <summary>
    /// True when the animal's Animation is playing any clip in the given set.
    /// </summary>
    static bool Plays(string animal, AnimationClip[] clips)
    {
        return clips.Any(c => Get<Animation>(animal).IsPlaying(c.name));
    }

    [Fact]
    public void DragsTurnTheViewWithinTheLevelsLimitsAndHoldTheBreathingSway()
    {
        Hunt(2); // starts at yaw 5, pitch 3; sensitivity 0.1; limits +-60 yaw, +-20 pitch
        View(3, 5);
        game.Drag("LookPanel", 100, 100, 300, 200);
        game.Wait(1);
        // A drag of 200 right and 100 up at sensitivity 0.1 gives yaw 5 + 20 = 25 and pitch 3 − 10
        // = −7, shown as 353.
        View(353, 25);
        game.Drag("LookPanel", 0, 0, 2000, 2000);
        game.Wait(1);
        // A 2000-pixel drag would go far past the limits, so yaw stops at 5 + 60 = 65 and pitch
        // stops at 3 − 20 = −17, shown as 343.
        View(343, 65); // held at the limits

        var panel = Get<GSFPSTouchesHandler>("LookPanel");
        // The drag is begun and moved but not ended, so the panel stays in its held state.
        panel.OnBeginDrag(At(0, 0));
        panel.OnDrag(At(-200, -200));
        game.Wait(1);
        var held = Game.Find("MainCamera").transform.rotation;
        game.Wait(3.5f);
        // While the drag is held, the rotation stays fixed and the sway stops.
        Assert.Equal(held, Game.Find("MainCamera").transform.rotation);
        // Moving back by −200, −200 gives yaw 65 − 20 = 45 and pitch 343 + 20 = 363, that is 3,
        // with no sway, so the tolerance is tight.
        View(3, 45, 0.001f);
        panel.OnEndDrag(At(-200, -200));
        game.Wait(1);
        Assert.NotEqual(held, Game.Find("MainCamera").transform.rotation); // swaying again

        // In level 23 the hunter walks, so yaw has no limit and a 2000-pixel drag turns well past
        // 65.
        Hunt(23); // walking: no limits
        game.Drag("LookPanel", 0, 0, 2000, 0);
        game.Wait(1);
        View(3, 210);
    }

    [Fact]
    public void ZoomSliderDragsShowItsValueScaledByTheEquippedWeapon()
    {
        NewGame();
        PlayerPrefs.SetInt(AnimalsConstants.KEY_EQUIPED_WEAPON, 3);
        game = new Game();
        game.Click("Level1");
        game.Click("OK");
        game.Wait(0.1f);
        // Weapon 3 is equipped. A full drag shows 3, and dropping back by half shows 1.5.
        game.Drag("ZoomSlider", 0, 0, 0, 150);
        Assert.Equal("3", TextOf("ZoomValue"));
        game.Drag("ZoomSlider", 0, 0, 0, -75);
        Assert.Equal("1.5", TextOf("ZoomValue"));
        var oldLabel = Get<Text>("ZoomValue");
        GameplayManager.gameOver(false);
        game.Click("Next");
        game.Click("OK");
        game.Wait(0.1f);
        game.Drag("ZoomSlider", 0, 0, 0, 150);
        // The label read before the level ended keeps 1.5 after the new level's drag, so the new
        // slider does not write to the old label.
        Assert.Equal("1.5", oldLabel.text);
    }

    [Fact]
    public void AnimalsIdleOrRunByLevelAndRunOnceAlerted()
    {
        Hunt(3);
        // In level 3 the zebra is running from the start, and it has moved after one second.
        Assert.True(Get<Animation>("Zebra1").IsPlaying("Zebra_run"));
        var start = Game.Find("Zebra1").transform.position;
        game.Wait(1);
        Assert.NotEqual(start, Game.Find("Zebra1").transform.position);
        Shoot("Zebra1");
        Assert.True(Get<Animation>("Zebra1").IsPlaying("Zebra_runDeath"));
        Hunt(1);
        var deer = Get<AnimationHandler>("Deer1");
        Assert.True(Plays("Deer1", deer.IdleAnimationsArr));
        // The alert clip plays with path-following off, and after about a second the deer runs
        // with the path on and is marked as running.
        deer.PlayAlertAnimation();
        Assert.True(Get<Animation>("Deer1").IsPlaying("Deer_alert"));
        Assert.False(Get<SWS.splineMove>("Deer1").enabled);
        game.Wait(1.1f);
        Assert.True(Get<Animation>("Deer1").IsPlaying("Deer_run"));
        Assert.True(Get<SWS.splineMove>("Deer1").enabled);
        Assert.True(Get<CharacterDamage>("Deer1").IsRuuning);
        // A second alert while already running leaves the deer running.
        deer.PlayAlertAnimation();
        game.Wait(1.1f);
        Assert.True(Get<Animation>("Deer1").IsPlaying("Deer_run"));
        deer.PlayRunningDeathAnimation();
        Assert.True(Get<Animation>("Deer1").IsPlaying("Deer_runDeath"));

        Get<AnimationHandler>("Deer2").PlayDeathAnimation();
        Assert.True(Get<Animation>("Deer2").IsPlaying("Deer_death"));
        // A dead deer stays in its death clip after RunAfterBulletCam, while a live one starts
        // running along its path.
        Get<AnimationHandler>("Deer2").RunAfterBulletCam();
        Get<AnimationHandler>("Deer3").RunAfterBulletCam();
        game.Wait(0.1f);
        Assert.True(Get<Animation>("Deer2").IsPlaying("Deer_death"));
        Assert.True(Get<Animation>("Deer3").IsPlaying("Deer_run"));
        Assert.True(Get<SWS.splineMove>("Deer3").enabled);
    }

    [Fact]
    public void DestinationsSendAnimalsWalkingBetweenThemOrToNewTargets()
    {
        Hunt(1);
        game.Send("Destination1", "OnTriggerEnter", "Deer1");
        Assert.True(Get<Animation>("Deer1").IsPlaying("Deer_walk"));
        game.Wait(1);
        // One second after leaving Destination1, the deer is about 8 units from Destination2,
        // within 1.
        Assert.Equal(8, Vector3.Distance(Game.Find("Deer1").transform.position, Game.Find("Destination2").transform.position), 1);
        game.Wait(2);
        Assert.True(Get<Animation>("Deer1").IsPlaying("Deer_walk"));
        game.Send("Destination2", "OnTriggerEnter", "Deer1");
        game.Wait(11);
        Assert.Equal(Game.Find("Destination1").transform.position, Game.Find("Deer1").transform.position);

        Hunt(11);
        game.Send("Destination1", "OnTriggerEnter", "Deer1");
        // In level 11 the trigger turns its collider off at once and back on about 1.1 seconds
        // later, and the deer ends at one of Destination3 to 5.
        Assert.False(Get<BoxCollider>("Destination1").enabled);
        game.Wait(1.1f);
        Assert.True(Get<BoxCollider>("Destination1").enabled);
        game.Wait(16);
        var at = Game.Find("Deer1").transform.position;
        Assert.Contains(new[] { "Destination3", "Destination4", "Destination5" }, d => Vector3.Distance(Game.Find(d).transform.position, at) == 0);
    }

    [Fact]
    public void AnAnimalAtItsAttackPointRaisesTheAttack()
    {
        Hunt(1);
        GameObject attacker = null;
        AttacingAnimal.AnimalAttack seen = a => attacker = a;
        // The event is static, so the handler is removed right after the send to keep it from
        // catching attacks in later tests.
        AttacingAnimal.onAnimalAttack += seen;
        game.Send("Lion1", "animalReachedAttackingPoint");
        AttacingAnimal.onAnimalAttack -= seen;
        Assert.Same(Game.Find("Lion1"), attacker);
    }

    [Fact]
    public void BloodSpreadsLateTrailPulsesAndTheTimerKeepsRealSeconds()
    {
        NewGame();
        var blood = Object.Instantiate(Any<BloodSpreadScript>().gameObject, Vector3.zero, Quaternion.identity);
        var tail = Object.Instantiate(Any<TrailEffectManager>().gameObject, Vector3.zero, Quaternion.identity);
        blood.SetActive(true);
        tail.SetActive(true);
        var trail = tail.GetComponent<TrailRenderer>();
        game.Wait(0.55f);
        float low = trail.time;
        // About half a second in, the trail time is at its low point, between 0.01 and 0.1, and
        // then it rises again.
        Assert.InRange(low, 0.01f, 0.1001f);
        game.Wait(0.2f);
        Assert.True(trail.time > low);
        game.Wait(1.2f);
        // The blood Animator is off at about 1.75 seconds and back on 0.1 seconds later.
        Assert.False(blood.GetComponent<Animator>().enabled);
        game.Wait(0.1f);
        Assert.True(blood.GetComponent<Animator>().enabled);

        var timer = Get<UnscaledTimer>("UnscaledTimer");
        timer.SetTimeDuration(1);
        timer.StartTimer();
        // The game's time scale is cut to 0.2, but the timer must still count real seconds.
        Time.timeScale = 0.2f;
        int toggles = 0;
        for (int i = 0; i < 150; i++)
        {
            game.Wait(1f / 60);
            if (timer.Toggle()) toggles++;
        }
        timer.pause();
        game.Wait(1);
        timer.resume();
        // 150 frames of 1/60 second make 2.5 seconds, and the second spent paused is not counted.
        Assert.Equal(2.5f, timer.GetElapsedSeconds(), 2);
        // With a 1-second duration, Toggle reports true at 1 and at 2 seconds within the 2.5, so
        // twice.
        Assert.Equal(2, toggles);
    }

    [Fact]
    public void MenuScrollsTheLevelListAndLabelsTheLevelsAndLocks()
    {
        NewGame();
        Assert.False(Playing(SoundManager.SelectSound.buttonClick));
        game.Click("Right");
        Assert.True(Playing(SoundManager.SelectSound.buttonClick));
        // Each Right click moves the scroll by 0.28. Four clicks would give 1.12, which holds at
        // 1, and one Left click then gives 0.72.
        Assert.Equal(0.28f, Get<Scrollbar>("LevelScroll").value, 3);
        for (int i = 0; i < 3; i++) game.Click("Right");
        Assert.Equal(1, Get<Scrollbar>("LevelScroll").value);
        game.Click("Left");
        Assert.Equal(0.72f, Get<Scrollbar>("LevelScroll").value, 3);
        Assert.Equal("LEVEL-1", TextOf("MaxLevel"));
        // In a new game, levels 21 to 30 show a lock and levels 1 to 20 do not.
        Assert.All(Enumerable.Range(1, 30), n => Assert.Equal(n > 20, Get<UnlockScript>("Level" + n).Lock.activeSelf));

        PlayerPrefs.SetInt("unlockLevel", 7);
        game = new Game();
        Assert.Equal("LEVEL-7", TextOf("MaxLevel"));
        Assert.Equal("LEVEL-1", TextOf("CurrentLevel"));
    }

    [Fact]
    public void FpsLabelAndMinimapSizeFollowTheFramesAndTheScreen()
    {
        NewGame();
        game.Wait(2);
        // At 60 frames per second the frame time is 1000 / 60 ≈ 16.7 ms.
        Assert.Contains("label: 16.7 ms (60 fps)", game.Screen());
        // The size is 600 × height / width / 20, which at 1280 × 720 gives 16.875.
        Assert.Equal(600f * 720 / 1280 / 20, Get<Camera>("MinimapCamera").orthographicSize, 3);
        Screen.SetResolution(1080, 1920, true);
        game.Wait(0.1f);
        Screen.SetResolution(1280, 720, true);
        // The size keeps the 1080 × 1920 value, 53.33, until a frame passes, so switching back
        // without a wait leaves it unchanged.
        Assert.Equal(600f * 1920 / 1080 / 20, Get<Camera>("MinimapCamera").orthographicSize, 3);
    }

    [Fact]
    public void RuleCases()
    {
        // −370 wraps by 360 to −10, which lies within −60 to 60.
        Assert.Equal(-10, SmoothMouseLook.ClampAngle(-370, -60, 60));
        // The same −10 falls below a minimum of 0, so it is raised to 0.
        Assert.Equal(0, SmoothMouseLook.ClampAngle(-370, 0, 90));

        Hunt(1);
        var herd = Enumerable.Range(1, 3).Select(n => "Deer" + n).Concat(new[] { "Lion1" }).ToArray();
        var idle = Get<AnimationHandler>("Deer1").IdleAnimationsArr;
        // Every idle clip is being played by at least one animal in the herd.
        Assert.All(idle, c => Assert.Contains(herd, a => Get<Animation>(a).IsPlaying(c.name)));
        // Over 600 frames, about 10 seconds, each animal stays in one of its idle clips.
        for (int i = 0; i < 600; i++)
        {
            game.Wait(1f / 60);
            Assert.All(herd, a => Assert.True(Plays(a, Get<AnimationHandler>(a).IdleAnimationsArr)));
        }
    }
}
