/*
 * Runs the in-game HUD. It fills the mission and kill-count texts from per-level arrays, shows a
 * head-shot or body-shot badge for two seconds, and starts the full-screen blood animation. While
 * enabled it follows tutorial steps to reveal the slider and fire button, and passes pause and
 * walk/run presses on through the static gpguiBtnAction event. The fire button finishes the
 * first-time tutorial and saves that in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayGUI : MonoBehaviour {

	/*************   Menu in Game    *************/
	// Use this for initialization
	public Text _missionText;
	public Image _bodyShotImg;
	public Image _headShotShotImg;
	/// <summary>
	/// Saved in Start and restored when the head-shot badge hides, so the badge reappears at its
	/// start point after its Animator has played.
	/// </summary>
	private Vector2 headShotOriginalPos;
	public Text _killedAnimal;
	public Image _bloodImpactWholeScreen;
	public SelleNix.SliderController _weaponSlider;
	public Button _fireBtn;
	public GameObject _slider;
	public GameObject _reload;
	public GameObject _ammo;
	public Button _walkButton;
	public Button _runButton;
    #region Delegate

    public delegate void GPGUIButtonAction(Button btn);
    /// <summary>
    /// Raised for the pause button, relayed from PauseScript, and for the walk and run buttons;
    /// listeners receive the pressed button.
    /// </summary>
    public static event GPGUIButtonAction gpguiBtnAction;


    #endregion

    void OnEnable()
    {
        TutorialHand.onNextStepTutorial += TutorialHand_onNextStepTutorial;
        PauseScript.gpguiPauseBtnAction += PauseScript_gpguiPauseBtnAction;
    }
    void PauseScript_gpguiPauseBtnAction(Button btn)
    {
        if (gpguiBtnAction != null)
            gpguiBtnAction(btn);
    }

    /// <summary>
    /// Only two steps act here: HUNTLEVELSELEC reveals the weapon slider, and MOVEGUN reveals the
    /// fire button and points the tutorial hand at it.
    /// </summary>
    void TutorialHand_onNextStepTutorial(TutorialHand.TutorialStep stepNumber)
    {
        if (stepNumber == TutorialHand.TutorialStep.HUNTLEVELSELEC)
        {
            _slider.SetActive(true);
        }
        else if (stepNumber == TutorialHand.TutorialStep.MOVEGUN)
        {
            _fireBtn.gameObject.SetActive(true);
            TutorialHand.Instance.showTutorialHandAtObject(_fireBtn.GetComponent<RectTransform>());
        }
    }

    void OnDisable()
    {
        TutorialHand.onNextStepTutorial -= TutorialHand_onNextStepTutorial;
        PauseScript.gpguiPauseBtnAction -= PauseScript_gpguiPauseBtnAction;
    }

	void Start () {
		// Level numbers are 1-based, so level 1 reads entry 0 of EachLevelObjective.
		_missionText.text = "Mission Target : " + AnimalsConstants.EachLevelObjective[AnimalsConstants.currentLevelNumber-1];
		updatekilledAnimalText();
		_weaponSlider.sliderXFactorValue = AnimalsConstants.zoomXValues[AnimalsConstants.currentSelectedGunIndex];
		
		// The run button starts visible only above level 20.
		if(AnimalsConstants.currentLevelNumber > 20)
		{
			_runButton.gameObject.SetActive(true);
		}
		else
		{
			_runButton.gameObject.SetActive(false);
		}

		headShotOriginalPos = _headShotShotImg.transform.position;
	}

	public void toogleHeadShotBodyShotImg(bool isHeadShot)
	{
		if(isHeadShot)
		{
			_headShotShotImg.gameObject.SetActive(true);
			_headShotShotImg.GetComponent<Animator>().enabled = true;
			StartCoroutine("hideHeadShotImg");
		}
		else
		{
			_bodyShotImg.gameObject.SetActive(true);
			StartCoroutine("hideBodyShotImg");
		}
	}

	IEnumerator hideHeadShotImg()
	{
		yield return new WaitForSeconds(2);
		_headShotShotImg.gameObject.SetActive(false);
		_headShotShotImg.transform.position = headShotOriginalPos;
	}

	IEnumerator hideBodyShotImg()
	{
		yield return new WaitForSeconds(2);
		_bodyShotImg.gameObject.SetActive(false);
	}

	public void updatekilledAnimalText()
	{
		// Shows kills against the level's target, so three kills out of five needed reads "3/5".
		_killedAnimal.text = AnimalsConstants.TotalKills + "/" + AnimalsConstants.NumberOfKillsInEachLevels[AnimalsConstants.currentLevelNumber-1];
	}

	public void showBloodImpoactWholeScreen()
	{
		_bloodImpactWholeScreen.GetComponent<Animator>().enabled = true;
	}

	#region TutorialHands

	public void fireButtonAction()
	{
		// Runs only while the tutorial is unfinished. Saving the flag as 1 makes later presses
		// skip this block.
		if(AnimalsConstants.isTutorialDone == 0)
		{
			TutorialHand.Instance.incrementStep();
			TutorialHand.Instance.stepNumber = TutorialHand.TutorialStep.FIRE;
			TutorialHand.Instance.hideTutorialHand();
			AnimalsConstants.isTutorialDone = 1;
			PlayerPrefs.SetInt(AnimalsConstants.KEY_IS_TUTORIAL_DONE, AnimalsConstants.isTutorialDone);
		}
	}

	public void walkAndRunButtonAction(Button btn)
	{
		// The button's tag must be numeric: 9 means the walk button and 10 means the run button.
		switch(int.Parse(btn.tag))
		{
		// The two buttons swap places, and the event reports the pressed button; listeners toggle
		// the mode on either.
		case 9: // WALK btn
				_walkButton.gameObject.SetActive(false);
				_runButton.gameObject.SetActive(true);
				if(gpguiBtnAction!=null)
					gpguiBtnAction(_walkButton);
				break;			
		case 10: //RUN Btn
				{
				_walkButton.gameObject.SetActive(true);
				_runButton.gameObject.SetActive(false);
				if(gpguiBtnAction!=null)
					gpguiBtnAction(_runButton);
				}
				break;			
		}
	}

	#endregion
}
