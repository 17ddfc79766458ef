/*
 * Moves a level-list scrollbar in fixed steps when the left or right arrows are pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour
{
    public Scrollbar scrollBar;

    public void Left()
    {

        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        // With a step of 0.28, about three and a half presses cover the full 0–1 range.
        scrollBar.value -= 0.28f;
    }

    public void Right()
    {

        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        scrollBar.value += 0.28f;
    }
}
