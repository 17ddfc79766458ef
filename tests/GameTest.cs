using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh start of the example's game, with its progress in a file of its own.</summary>
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "hunting-tests-" + Guid.NewGuid() + ".txt"));
    }

    protected Game game;

    /// <summary>A new player, with the first-time tutorial done unless told otherwise.</summary>
    protected Game NewGame(bool tutorialDone = true)
    {
        PlayerPrefs.DeleteAll();
        if (tutorialDone) PlayerPrefs.SetInt(AnimalsConstants.KEY_IS_TUTORIAL_DONE, 1);
        return game = new Game();
    }

    /// <summary>The level picked on the menu and its objective dialog closed.</summary>
    protected Game Hunt(int level)
    {
        NewGame();
        game.Click("Level" + level);
        game.Click("OK");
        game.Wait(0.1f);
        return game;
    }

    protected static T Get<T>(string name) { return Game.Find(name).GetComponent<T>(); }

    /// <summary>The first such component in the scene, active or not.</summary>
    protected static T Any<T>() { return Engine.objects.SelectMany(g => g.GetComponents<T>()).First(); }

    protected static string TextOf(string name) { return Get<Text>(name).text; }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    protected static bool Playing(SoundManager.SelectSound sound) { return SoundManager.Instance.sounds[(int)sound].isPlaying; }

    protected void Shoot(string animal, bool head = false)
    {
        game.Aim(animal, head);
        game.Click("Fire");
    }
}
