/*
 * Hides Lock when unlockLevel is 20 or less and shows it otherwise, checking again on every
 * enable.
 */
using UnityEngine;

public class UnlockScript : MonoBehaviour 
{
    public int unlockLevel;
    public GameObject Lock;

	// Use this for initialization
	void Start () 
    {
        if (unlockLevel <= 20)
        {
          Lock.SetActive(false);
        }
        else 
        {
          Lock.SetActive(true);
        }
	}

    void OnEnable()
    {
        Start();
    }
}
