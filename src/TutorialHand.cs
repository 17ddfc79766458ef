/*
 * Holds the tutorial's current step and moves it forward on request, telling subscribers the new
 * step through the static onNextStepTutorial event, and places one of two pointing hands over a UI
 * target. Instance is set in Awake for other scripts to reach.
 */
using UnityEngine;

/// <summary>
/// The first-time tutorial: its current step and the hands that point at the next control.
/// </summary>
public class TutorialHand : MonoBehaviour
{
    public enum TutorialStep { OBJECTIVE, HUNTLEVELSELEC, MOVEGUN, FIRE, NEXTOBJECTIVE, PURCHASEBTN, EQUIPBTN, EQUIPED }

    public delegate void NextStepTutorial(TutorialStep stepNumber);
    public static event NextStepTutorial onNextStepTutorial;

    public static TutorialHand Instance;
    public TutorialStep stepNumber;
    public GameObject leftHand;
    public GameObject rightHand;

    void Awake()
    {
        Instance = this;
    }

    public void incrementStep()
    {
        stepNumber++;
        if (onNextStepTutorial != null)
            onNextStepTutorial(stepNumber);
    }

    public void showTutorialHandAtObject(RectTransform target)
    {
        showHandAt(leftHand, target);
    }

    public void showTutorialRightHandAtObject(RectTransform target)
    {
        showHandAt(rightHand, target);
    }

    void showHandAt(GameObject hand, RectTransform target)
    {
        // Both hands are hidden first, so at most one shows at a time.
        hideTutorialHand();
        hand.SetActive(true);
        hand.transform.position = target.position;
    }

    public void hideTutorialHand()
    {
        leftHand.SetActive(false);
        rightHand.SetActive(false);
    }
}
