/*
 * Exercises the flow from picking a level on the menu to the hunt ending, driving the game only
 * through clicks and simulated waits and reading back on-screen text and component state. Each
 * test leaves the shared ad counter and level state as the game left them, so counts are compared
 * against a value read at the start.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LevelPickedOnTheMenuShowsItsObjectiveTypedOut()
    {
        NewGame();
        game.Click("Level2");
        Assert.False(Shown("Menu"));
        Assert.True(Any<GameplayManager>().SnowTerrian.activeSelf);
        Assert.False(Any<GameplayManager>().ForestTarrien.activeSelf);
        // The objective is typed out over time, so right after the click the full text must not be
        // there yet, and two seconds later it is.
        Assert.NotEqual("Hunt 2 Deer", TextOf("Objective"));
        game.Wait(2);
        Assert.Equal("Hunt 2 Deer", TextOf("Objective"));
        Assert.Equal("120$", TextOf("ObjectiveCash"));
        Assert.Equal("60", TextOf("ObjectiveXP"));
        Assert.Equal("01 : 30", Any<GameplayManager>().timeText.text);
    }

    [Fact]
    public void OkBeginsTheHuntAndTheCountdownRuns()
    {
        Hunt(1);
        Assert.True(Shown("Hunt1"));
        Assert.True(Shown("Player"));
        Assert.False(Shown("ObjectiveScene1"));
        Assert.True(Shown("Gun1"));
        Assert.Equal("Mission Target : Hunt 2 Deer", TextOf("Mission"));
        Assert.Equal("0/2", TextOf("Kills"));
        game.Wait(5);
        Assert.Equal("01 : 24", TextOf("Time"));
    }

    [Fact]
    public void TimeRunningOutFailsTheLevelAndShowsAnAdEveryOtherEnd()
    {
        // The ad counter is static and survives earlier tests, so only its change from this
        // starting value is checked.
        int ads = ConsoliGSSUtills.adsShown;
        Hunt(1);
        game.Wait(91);
        Assert.True(Shown("LevelFailed"));
        Assert.False(Shown("LevelComplete"));
        Assert.Equal("0$", TextOf("EndCash"));
        Assert.Equal("0", TextOf("EndXP"));
        Assert.True(Playing(SoundManager.SelectSound.LevelFailSound));
        // The first failure shows an ad, and the second failure, after Next and OK, must leave the
        // count unchanged, which is the every-other-end rule.
        Assert.Equal(ads + 1, ConsoliGSSUtills.adsShown);
        game.Click("Next");
        game.Click("OK");
        game.Wait(101);
        Assert.True(Shown("LevelFailed"));
        Assert.Equal(ads + 1, ConsoliGSSUtills.adsShown);
    }
}
