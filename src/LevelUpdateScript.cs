/*
 * Writes "LEVEL-" plus a number into this object's Text, using either the highest unlocked level
 * or the level being played.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpdateScript : MonoBehaviour 
{
 public bool showCurrentLevel;

  void Start () 
    {
  
        if(!showCurrentLevel)
        {
            // Defaults to 1 when no level has been unlocked yet.
            UpdadeMaxUnlocedLevel(PlayerPrefs.GetInt("unlockLevel",1));
        }
        else
        { 
          UpdadeMaxUnlocedLevel(AnimalsConstants.currentLevelNumber);   
        }
	}
  
    void UpdadeMaxUnlocedLevel(int level)
    {
        GetComponent<Text>().text = "LEVEL-" + level;
    }
}
