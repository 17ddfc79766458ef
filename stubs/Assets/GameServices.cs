// Stand-ins for the leaderboard and achievements service and for the analytics service: nothing is
// sent anywhere. Scores and unlocked achievements are remembered; analytics events are logged.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleGameCenter
{
    public static readonly Dictionary<string, int> scores = new Dictionary<string, int>();
    public static readonly List<string> unlocked = new List<string>();

    public static void SubmitScore(string leaderboardId, int score)
    {
        scores[leaderboardId] = score;
    }

    public static void unlockAchievement(string achievementId)
    {
        unlocked.Add(achievementId);
    }
}

public static class CustomAnalytics
{
    public static void logDesignEvent(string eventName)
    {
        Debug.Log("analytics: " + eventName);
    }

    public static void logLevelStarted(string eventName, string level)
    {
        Debug.Log("analytics: " + eventName + " " + level);
    }

    public static void logLevelCompleted(string eventName, string level)
    {
        Debug.Log("analytics: " + eventName + " " + level);
    }

    public static void logLevelFailed(string eventName, string level)
    {
        Debug.Log("analytics: " + eventName + " " + level);
    }
}
