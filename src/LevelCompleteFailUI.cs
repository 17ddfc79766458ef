using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level end panel: which result it is, and the objective, cash and XP from the keys
/// "Objective", "cash" and "XP"; a missing key leaves its text as it was.
/// </summary>
public class LevelCompleteFailUI : MonoBehaviour
{
    public Text ObjectiveText;
    public Text cash, XP;
    public GameObject levelCompleteTitle;
    public GameObject levelFailTitle;

    public void papulateUIForLevelComplete(Dictionary<string, string> key)
    {
        papulateUI(key, true);
    }

    public void papulateUIForLevelFail(Dictionary<string, string> key)
    {
        papulateUI(key, false);
    }

    void papulateUI(Dictionary<string, string> key, bool isComplete)
    {
        levelCompleteTitle.SetActive(isComplete);
        levelFailTitle.SetActive(!isComplete);
        string value;
        if (key.TryGetValue("Objective", out value))
            ObjectiveText.text = value;
        if (key.TryGetValue("cash", out value))
            cash.text = value;
        if (key.TryGetValue("XP", out value))
            XP.text = value;
    }
}
