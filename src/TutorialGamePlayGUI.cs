using UnityEngine;

/// <summary>
/// The tutorial overlay shown in gameplay until the tutorial is done; each tap moves it a step on.
/// </summary>
public class TutorialGamePlayGUI : MonoBehaviour
{
    public void nextStepButtonAction()
    {
        TutorialHand.Instance.incrementStep();
    }
}
