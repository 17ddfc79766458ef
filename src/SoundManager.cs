/*
 * Gives each SelectSound value its own AudioSource, made on this GameObject in Awake, and lets
 * scripts start or stop one by that value through the static Instance; PlaySound and StopSound
 * need that Awake to have run.
 */
using UnityEngine;

/// <summary>
/// One AudioSource for each sound the scripts play, indexed by SelectSound.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public enum SelectSound { buttonClick, Environment, AfterFire, BulletSloMo, HeadShotSound, LevelCompleteSound, LevelFailSound }

    public static SoundManager Instance;
    public AudioSource[] sounds;

    public AudioSource afterFireSound
    {
        get { return sounds[(int)SelectSound.AfterFire]; }
    }

    void Awake()
    {
        Instance = this;
        // Replaces any array set in the inspector with one source per enum value.
        sounds = new AudioSource[System.Enum.GetValues(typeof(SelectSound)).Length];
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i] = gameObject.AddComponent<AudioSource>();
        }
    }

    public static void PlaySound(SelectSound sound)
    {
        Instance.sounds[(int)sound].Play();
    }

    public static void StopSound(SelectSound sound)
    {
        Instance.sounds[(int)sound].Stop();
    }
}
