/*
 * Runs a single hunting level in the GamePlay scene, from setup through the objective screen,
 * timed play and bullet-cam kill shots, to the win or fail ending. LevelPositionSettings reads
 * AnimalsConstants.currentLevelNumber to pick the forest or snow look and the standing or walking
 * mode, places the player and opens the objective dialogue. Ok_dailoug_pressed then activates the
 * level object and starts the countdown. Events arrive through the static gameOver,
 * alertAllAnimals and animalisDead delegates and two other classes' static events, which this
 * component subscribes to in OnEnable and drops in OnDisable. Per-level arrays are read at index
 * currentLevelNumber - 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class GameplayManager : MonoBehaviour
{
    private int unlockedLevel_Prefs;
    public GameObject objective_dailoug;
    public GameObject level_complete;
    public GameObject[] totalLevels;
    /// <summary>
    /// Set to true by whichever ending dialogue runs first. After that, level_complete_dailoug and
    /// level_fail_dailoug both do nothing, and this class never sets it back to false.
    /// </summary>
    public bool level_complete_or_fail_event;
    public AudioListener[] audio;
    public GameObject gp_1;
    public GameObject gp_3;
    public GameObject rate_us_dialoug;
    public InputControl inputControllerScript;
    public GameObject Player;
    public GameObject JoyStick;
    /// <summary>
    /// LevelPositionSettings sets Standing and walkingAndHunting from the level number: levels
    /// below 21 stand and levels 21 to 30 walk. Any other number leaves both false.
    /// </summary>
    public bool Standing;
    public bool walkingAndHunting;
    public Text timeText;
    /// <summary>
    /// Seconds left on the level clock. It is loaded from AnimalsConstants.TimeInSeconds and
    /// counted down by setTimeText.
    /// </summary>
    public float currentLevelTime;
    /// <summary>
    /// This array and the other per-level arrays below are indexed by level number minus one. Level
    /// 1 uses element 0, so each array needs an element for every level that reads it.
    /// </summary>
    public GameObject[] playerPositionAccordingToLevels;
    public GameObject[] ProbsToLevels;
    public GameObject[] ObjectiveScene;
    public GameObject[] LevelEndScene;
    public GameObject ObjectiveCamera;
    public GameObject FPSCamera;
    public Material snowSkyBox, ForestSkyBox;    
    public GameObject SnowTerrian;
    public GameObject ForestTarrien;
    public GameObject SnowFalling;
    public GameObject ZoomImg;
    public delegate void AlertAllAnimals(GameObject obj);
    public delegate void AnimalDeath(GameObject animal, bool isHeadShot, bool isWrongAnimalKilled);
    public bool WrongAnimalKilled;
    public GameObject gamePlayManager;
    public GameObject menus;
    public ObjectiveUI objectiveScript;
    public LevelCompleteFailUI levelCompleteadnFailUIScript;
    /// <summary>
    /// Static, so it is not tied to one instance. It is set when a bullet cam starts and cleared in
    /// LevelPositionSettings. While it is true, gameOverFun ignores failures.
    /// </summary>
    static bool isBulletCamStarted;
    /// <summary>
    /// Static multicast delegates. OnEnable adds this component's handlers and OnDisable removes
    /// them, so the handlers run only while the component is enabled.
    /// </summary>
    public static GameOver gameOver;
    public static AlertAllAnimals alertAllAnimals;
    public static AnimalDeath animalisDead;
    /// <summary>
    /// Latch that alertNPCs uses so standing levels alert the herd only once. LevelPositionSettings
    /// resets it.
    /// </summary>
    static bool isAlert = false;
    private bool firstTime=false;
    public FPSPlayer _fpsPlayer;
    public GamePlayGUI _gamePlayGUI;
    public TutorialGamePlayGUI _tutorialGUI;
    public GameObject _minimap;

    public delegate void GameOver(bool levelStatus);

    private void OnEnable()
    {
        gameOver += gameOverFun;
        alertAllAnimals += alertAnimals;
        animalisDead += animalisDeadCallback;
        AttacingAnimal.onAnimalAttack += AttacingAnimal_onAnimalAttack;
        
        GamePlayGUI.gpguiBtnAction += GamePlayGUI_gpguiBtnAction;

        //TUTORIAL STEPS
        if(AnimalsConstants.isTutorialDone == 0)
        {
            // Until the tutorial is done, the tutorial overlay is shown and the fire, slider, ammo
            // and reload controls are hidden. This class switches them only here and does not
            // restore them later.
            _tutorialGUI.gameObject.SetActive(true);
            _gamePlayGUI._fireBtn.gameObject.SetActive(false);
            _gamePlayGUI._slider.gameObject.SetActive(false);
            _gamePlayGUI._ammo.gameObject.SetActive(false);
            _gamePlayGUI._reload.gameObject.SetActive(false);
        }
        else
        { 
            _tutorialGUI.gameObject.SetActive(false);            
        }        
    }

    private void GamePlayGUI_gpguiBtnAction(Button btn)
    {
        // The button's tag must hold an integer matching a Constants.GPGUIButtonTags value.
        // int.Parse throws on any non-numeric tag, and numbers that match no case have no effect.
        switch (int.Parse(btn.tag))
        {
            case (int)Constants.GPGUIButtonTags.GP_HIDE_MINIMAP_BTN:
                // Minimap toggling only applies on walking levels, where Ok_dailoug_pressed shows
                // the minimap.
                if (walkingAndHunting)
                {                    
                    _minimap.SetActive(false);
                }
                break;
            case (int)Constants.GPGUIButtonTags.GP_SHOW_MINIMAP_BTN:
                if (walkingAndHunting)
                {
                    _minimap.SetActive(true);
                }
                break;
            case (int)Constants.GPGUIButtonTags.GP_SHOW_MINIMAP_FULL_BTN:
            case (int)Constants.GPGUIButtonTags.GP_HIDE_MINIMAP_FULL_BTN:
                // The full-minimap show and hide buttons both flip the same sprint_now flag on the
                // player input, so each press inverts it whichever button was pressed.
                _fpsPlayer.InputComponent.sprint_now = !_fpsPlayer.InputComponent.sprint_now;
                break;
        }
    }

    private void OnDisable()
    {
        // Must mirror every subscription in OnEnable. Otherwise a static delegate would keep
        // calling into this component after it is disabled or destroyed.
        gameOver -= gameOverFun;
        alertAllAnimals -= alertAnimals;
        animalisDead -= animalisDeadCallback;

        AttacingAnimal.onAnimalAttack -= AttacingAnimal_onAnimalAttack;

        GamePlayGUI.gpguiBtnAction -= GamePlayGUI_gpguiBtnAction;
    }
    // Use this for initialization
    void Start()
    {
        // Resets the time scale, which HandleBulletTimeDelegate drops to 0.5 for slow motion, so a
        // level reloaded after a bullet cam starts at normal speed.
        Time.timeScale = 1;
        // The stored gun index starts at zero while firstWeapon is one higher. A selected index of
        // 0 gives firstWeapon 1.
        _fpsPlayer.PlayerWeaponsComponent.firstWeapon = AnimalsConstants.currentSelectedGunIndex + 1;
    }

    string currentTimeAfterDeduction(float sec)
    {
        TimeSpan span = TimeSpan.FromSeconds(sec);

        // Only the minutes and seconds arguments appear in the format, so hours are dropped and
        // fractions truncated. 75.4 seconds gives "01 : 15" and 3700 seconds gives "01 : 40".
        return string.Format("{1:D2} : {2:D2}", span.Hours, span.Minutes, span.Seconds);
    }

    public void LevelPositionSettings()
    {
        isBulletCamStarted = false;
       
       
        // Chooses the skybox, terrain, snowfall and ambient light colours by level number. A
        // number in neither list leaves all of these as they were.
        switch (AnimalsConstants.currentLevelNumber)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 9:
            case 10:
            case 11:
            case 14:
            case 16:
            case 18: 
            case 20:
            case 21:
            case 22:
            case 23: 
                RenderSettings.skybox = ForestSkyBox;
                SnowTerrian.SetActive(false);
                ForestTarrien.SetActive(true);
                SnowFalling.SetActive(false);
                RenderSettings.ambientGroundColor = new Color(180.0f / 255, 160.0f / 255, 106.0f / 255);
                RenderSettings.ambientSkyColor = new Color(214.0f / 255, 186.0f / 255, 137.0f / 255);
                RenderSettings.ambientEquatorColor = new Color(136.0f / 255, 164.0f / 255, 184.0f / 255);
                break;
            case 2:
            case 4:
            case 6:
            case 8:
            case 12:
            case 13:
            case 15:
            case 17:
            case 19:
            case 24:
            case 25:
            case 26: 
                RenderSettings.skybox = snowSkyBox;
                SnowTerrian.SetActive(true);
                ForestTarrien.SetActive(false);
                SnowFalling.SetActive(true);
                RenderSettings.ambientGroundColor = new Color(209.0f / 255, 215.0f / 255, 216.0f / 255);
                RenderSettings.ambientSkyColor = new Color(179.0f / 255, 228.0f / 255, 238.0f / 255);
                RenderSettings.ambientEquatorColor = new Color(136.0f / 255, 164.0f / 255, 184.0f / 255);              
                break;
        }
        
        
        // Both modes are cleared first. A level number outside 1 to 30 then falls into neither
        // branch below, and the player is not moved.
        Standing = false;
        isAlert = false;
        walkingAndHunting = false;

        

        if (AnimalsConstants.currentLevelNumber < 21)
        {
            Standing = true;
        }
        else if (AnimalsConstants.currentLevelNumber > 20 && AnimalsConstants.currentLevelNumber <= 30)
        {
            walkingAndHunting = true;
        }
        Debug.Log("Setting Up Level ");
        if (Standing)
        {
            // The spawn point for level N is element N - 1. The standing branch also places the
            // snowfall 20 units above the player and hides the joystick.
            Player.transform.position = playerPositionAccordingToLevels[AnimalsConstants.currentLevelNumber - 1].transform.position;
            Player.transform.eulerAngles = playerPositionAccordingToLevels[AnimalsConstants.currentLevelNumber - 1].transform.eulerAngles;
            SnowFalling.transform.position = new Vector3(Player.transform.position.x, (Player.transform.position.y + 20.0f), Player.transform.position.z);
            JoyStick.SetActive(false);
        }
        else if (walkingAndHunting)
        {            
            Player.transform.position = playerPositionAccordingToLevels[AnimalsConstants.currentLevelNumber - 1].transform.position;
            Player.transform.eulerAngles = playerPositionAccordingToLevels[AnimalsConstants.currentLevelNumber - 1].transform.eulerAngles;
            // Walking levels disable the scripted path animator and show the joystick for free
            // movement. Snowfall is switched off here even on snow levels such as 24 to 26.
            Player.GetComponent<SWS.MoveAnimator>().enabled = false;
            JoyStick.SetActive(true);
            SnowFalling.SetActive(false);
        }
        // Clears the end scenes and every level object. Only this level's objective scene stays
        // on, until Ok_dailoug_pressed swaps it for the level object.
        for (int i = 0; i < LevelEndScene.Length; i++)
        {
            LevelEndScene[i].SetActive(false);
        }
        for (int j = 0; j < totalLevels.Length; j++)
        {
            totalLevels[j].SetActive(false);
        }
        for (int j = 0; j < ObjectiveScene.Length; j++)
        {
            if (j == AnimalsConstants.currentLevelNumber - 1)
            {
                ObjectiveScene[j].SetActive(true);
                Debug.Log("index for objective is  " + j);
            }
            else
            {
                ObjectiveScene[j].SetActive(false);
            }
        }
        // Shows the level's time limit before play begins. setTimeText only starts counting once
        // the objective is dismissed.
        currentLevelTime = AnimalsConstants.TimeInSeconds[AnimalsConstants.currentLevelNumber - 1];
        timeText.text = currentTimeAfterDeduction(currentLevelTime);
        for (int i = 0; i < ProbsToLevels.Length; i++)
        {
            if (i == AnimalsConstants.currentLevelNumber - 1)
            {
                ProbsToLevels[i].SetActive(true);
            }
            else
            {
                ProbsToLevels[i].SetActive(false);
            }
        }
        display_objective_dailoug();
        // The kill count is reset for each level. HandleBulletTimeDelegate and alertNPCs compare
        // it with the level's required kills.
        AnimalsConstants.TotalKills = 0;
       
        // The player stays hidden behind the objective dialogue until Ok_dailoug_pressed activates
        // it again. The gameplay buttons are hidden right after.
        StartCoroutine(loadScreenDisplay());
        hide_all_game_play_buttons();
    }

    IEnumerator loadScreenDisplay()
    {
        // A zero-second wait still suspends the coroutine, so the player is deactivated on a later
        // frame rather than within LevelPositionSettings.
        yield return new WaitForSeconds(0.0f);
        Player.SetActive(false);
        
    }

    void setTimeText()
    {
        // Runs from the InvokeRepeating call in Ok_dailoug_pressed and subtracts Time.deltaTime on
        // each call. Once the remaining time is zero or below, the display is pinned at "00 : 00",
        // the level fails through gameOver(false), and the repeating call is cancelled so the
        // failure fires once.
        currentLevelTime = currentLevelTime - Time.deltaTime;
        if (currentLevelTime > 0)
            timeText.text = currentTimeAfterDeduction(currentLevelTime);
        else
        {
            timeText.text = currentTimeAfterDeduction(0);
            gameOver(false);
            CancelInvoke("setTimeText");
        }
    }

    public void hide_all_game_play_buttons()
    {   
        // Also hides the minimap, which show_all_game_play_buttons does not restore.
        // Ok_dailoug_pressed shows it separately on walking levels.
        gp_1.SetActive(false);
        gp_3.SetActive(false);
        _minimap.SetActive(false);        
    }

    public void show_all_game_play_buttons()
    {        
        gp_1.SetActive(true);
        gp_3.SetActive(true);
    }

    private void display_objective_dailoug()
    {
        Debug.Log("Objective Dialoge active true ");
        // The objective camera is enabled together with the dialogue. Ok_dailoug_pressed switches
        // it off again and ShowEndingScene switches it back on.
        ObjectiveCamera.SetActive(true);
        objective_dailoug.SetActive(true);
        setObjectiveDialogueUI();
    }

    public void Ok_dailoug_pressed()
    {
        // During the tutorial, the same button event is logged with the tutorial key prepended.
        if (AnimalsConstants.isTutorialDone == 0)
        {
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_TUTORIAL + AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "OBJPlay");
        }
        else
        {
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "OBJPlay");
        }

        CustomAnalytics.logLevelStarted(AnimalsConstants.ANALYTIC_KEY_EVENT + "StartGPLvl", AnimalsConstants.currentLevelNumber.ToString());
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        if (walkingAndHunting)
        {            
            _minimap.SetActive(true);
        }        
        // Swaps the objective scenery for play. Every objective scene is hidden, the player hidden
        // by loadScreenDisplay is shown again, and only the current level's entry in totalLevels
        // is activated.
        for (int i = 0; i < ObjectiveScene.Length; i++)
        {
            ObjectiveScene[i].SetActive(false);
        }
        Player.SetActive(true);        
        for (int i = 0; i < totalLevels.Length; i++)
        {
            if (i == AnimalsConstants.currentLevelNumber - 1)
            {
                totalLevels[i].SetActive(true);
            }
            else
            {
                totalLevels[i].SetActive(false);
            }
        }
        
        objective_dailoug.SetActive(false);
        // Equips the weapon that Start chose through firstWeapon.
        _fpsPlayer.InputComponent.ShowWeaopen(_fpsPlayer.PlayerWeaponsComponent.firstWeapon);
        
        ObjectiveCamera.SetActive(false);
        // Even with a zero delay, the buttons appear from a coroutine on a later frame, not within
        // this call.
        StartCoroutine(disable_game_play_buttons_on_start(0f));
        // Starts the countdown, which repeats until setTimeText cancels it at zero.
        InvokeRepeating("setTimeText", 0.0f, 0.01f);
        _fpsPlayer.MouseLookComponent.setStartAngleRotation();
        _fpsPlayer.MouseLookComponent.setConstraints();
        // Look constraints apply only on standing levels. Walking levels let the player look
        // around freely.
        _fpsPlayer.MouseLookComponent.enableConstraints = !walkingAndHunting;
    }

    IEnumerator disable_game_play_buttons_on_start(float disable_time)
    {
        yield return new WaitForSeconds(disable_time);
        show_all_game_play_buttons();
    }

    public void level_fail_dailoug()
    {
        // Only the first ending runs. If the level was already won or failed, this call does
        // nothing.
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            hide_all_game_play_buttons();
            Handheld.Vibrate();
            SoundManager.PlaySound(SoundManager.SelectSound.LevelFailSound);
            level_complete.SetActive(true);
            setLevelFailUI();
            showAds();
        }
    }

    private void gameOverFun(bool status)
    {
        
        // A win adds this level's Cash and XP to the saved totals before the complete dialogue
        // opens, so setLevelCompleteUI submits the already raised XP total.
        if (status)
        {
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_SCREEN + "LevelComplete");

            CustomAnalytics.logLevelCompleted(AnimalsConstants.ANALYTIC_KEY_EVENT + "Level Completed ", AnimalsConstants.currentLevelNumber.ToString());


            // Example: with totalCash 500 and a level reward of 200, totalCash becomes 700 and is
            // written to PlayerPrefs at once.
            AnimalsConstants.totalCash += AnimalsConstants.Cash[AnimalsConstants.currentLevelNumber - 1];
            PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_CASH, AnimalsConstants.totalCash);
            AnimalsConstants.totalXP += AnimalsConstants.XP[AnimalsConstants.currentLevelNumber - 1];
            PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_XP, AnimalsConstants.totalXP);
            level_complete_dailoug();

            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_EVENT + "TotalCashAtLevel=" + AnimalsConstants.totalCash);
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_EVENT + "TotalXpsAtLevel=" + AnimalsConstants.totalXP);           
        }
        else
        {
            // Failures are dropped while a bullet cam is running, so a timeout or an attack during
            // the slow-motion kill shot does not fail the level.
            if (!isBulletCamStarted)
            {
                level_fail_dailoug();

                CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_SCREEN + "LevelFail");
                CustomAnalytics.logLevelFailed(AnimalsConstants.ANALYTIC_KEY_EVENT + "Level Failed ", AnimalsConstants.currentLevelNumber.ToString());
            }
        }
    }

    public void level_complete_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            SoundManager.StopSound(SoundManager.SelectSound.AfterFire);
            SoundManager.PlaySound(SoundManager.SelectSound.LevelCompleteSound);
            Handheld.Vibrate();
            hide_all_game_play_buttons();
            level_complete.SetActive(true);
            setLevelCompleteUI();
            int showRateus = PlayerPrefs.GetInt("rateDone", 0);

            // The rate prompt appears on every third level (3, 6, 9 and so on) as long as the
            // rateDone preference is still 0.
            if (AnimalsConstants.currentLevelNumber > 1 && AnimalsConstants.currentLevelNumber % 3 == 0 && showRateus == 0)
            {
                rate_us_dialoug.SetActive(true);
            }
            showAds();
            //INTEGRATE ACHIVEMENTS
            HuntsmanGameCentre.achievements_levelsCompleted(AnimalsConstants.currentLevelNumber);
            // Walking levels also report the walk-and-hunt achievement.
            if (walkingAndHunting)
            {
                HuntsmanGameCentre.achievements_walkAndHunt();
            }


        }
    }

    public void next_button_pressed()
    {
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        // During the tutorial, the tutorial hand is moved on and its step set to the
        // next-objective stage before the level changes.
        if (AnimalsConstants.isTutorialDone == 0)
        {
            TutorialHand.Instance.incrementStep();

            TutorialHand.Instance.stepNumber = TutorialHand.TutorialStep.NEXTOBJECTIVE;  
        }

        // Levels up to 24 move to the next level and save it as unlocked unless a higher level
        // already is. Level 25 and higher return to scene 0.
        if (AnimalsConstants.currentLevelNumber < 25)
        {
            AnimalsConstants.currentLevelNumber += 1;
            // The unlock preference only grows. For example, with unlockLevel at 9 and level 4
            // finished, the level becomes 5 and nothing is written.
            if (PlayerPrefs.GetInt("unlockLevel", 1) < AnimalsConstants.currentLevelNumber)
                PlayerPrefs.SetInt("unlockLevel", AnimalsConstants.currentLevelNumber);
            SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
            Time.timeScale = 1;
            // isNextPressed is false only when KEY_IS_STORE_TUTORIAL_DONE is still 0 and the next
            // level is 6, as after finishing level 5.
            if (PlayerPrefs.GetInt(AnimalsConstants.KEY_IS_STORE_TUTORIAL_DONE, 0) == 0 && AnimalsConstants.currentLevelNumber == 6)
            {
                AnimalsConstants.isNextPressed = false;
            }
            else
            {
                AnimalsConstants.isNextPressed = true;
            }
            // Loads the GamePlay scene for the increased level number. The load is asynchronous,
            // so this method returns before it finishes.
            SceneManager.LoadSceneAsync("GamePlay");
        }
        else
        {
            // Build index 0 is the first scene in the build settings.
            SceneManager.LoadSceneAsync(0);
        }
    }

    void loadNextLevel(int levelNumber)
    {
        // Takes an index that starts at zero, unlike the level numbers used elsewhere, and ignores
        // values out of range.
        if (levelNumber >= 0 && levelNumber < totalLevels.Length)
        {
            totalLevels[levelNumber].SetActive(true);
        }
    }

    void showAds()
    {
        Debug.Log("LevelEndCounter: " + AnimalsConstants.levelEndAdCount);
        // Shows an interstitial when the counter is even, then increments it. Counts 0, 1, 2 and 3
        // give show, skip, show, skip, so every other level ending shows an ad.
        if (AnimalsConstants.levelEndAdCount % 2 == 0)
        {
            Debug.Log("Level End Ad");
            ConsoliGSSUtills.showAd(SolidAdTypes.ADTYPE.MADZINTERSTITIL);
        }
        AnimalsConstants.levelEndAdCount++;
    }

    void setObjectiveDialogueUI()
    {
        // The UI reads these values by key. Cash carries a dollar sign here but not on the
        // level-complete screen.
        Dictionary<string, string> levelDetails = new Dictionary<string, string>();

        levelDetails.Add("Objective", AnimalsConstants.EachLevelObjective[AnimalsConstants.currentLevelNumber - 1]);
        levelDetails.Add("cash", AnimalsConstants.Cash[AnimalsConstants.currentLevelNumber - 1] + "$");
        levelDetails.Add("XP", AnimalsConstants.XP[AnimalsConstants.currentLevelNumber - 1].ToString());
        objectiveScript.papulateUI(levelDetails);
    }

    void setLevelCompleteUI()
    {
        // Saves progress before building the UI: the last played level and a per-level status
        // flag. Level 7, for example, writes page0level7status = 1.
        PlayerPrefs.SetInt(AnimalsConstants.KEY_LAST_PLAYED_LEVEL, AnimalsConstants.currentLevelNumber);
        PlayerPrefs.SetInt("page0level" + AnimalsConstants.currentLevelNumber + "status", 1);

        ShowEndingScene();
        Dictionary<string, string> levelDetails = new Dictionary<string, string>();
        levelDetails.Add("Objective", AnimalsConstants.EachLevelObjective[AnimalsConstants.currentLevelNumber - 1]);
        levelDetails.Add("cash", AnimalsConstants.Cash[AnimalsConstants.currentLevelNumber - 1].ToString());
        levelDetails.Add("XP", AnimalsConstants.XP[AnimalsConstants.currentLevelNumber - 1].ToString());
        // HeadShot and BodyShot are fixed strings, not values counted during play.
        levelDetails.Add("HeadShot", "0");
        levelDetails.Add("BodyShot", "50");        
        levelCompleteadnFailUIScript.papulateUIForLevelComplete(levelDetails);
        // Submits the total XP, which gameOverFun has already raised by this level's reward.
        HuntsmanGameCentre.SubmitScore(AnimalsConstants.totalXP);
    }

    void setLevelFailUI()
    {
        ShowEndingScene();
        Dictionary<string, string> levelDetails = new Dictionary<string, string>();

        levelDetails.Add("Objective", AnimalsConstants.EachLevelObjective[AnimalsConstants.currentLevelNumber - 1]);
        // A failed level shows zero rewards, and nothing is added to the saved totals on this
        // path.
        levelDetails.Add("cash", "0$");
        levelDetails.Add("XP", "0");
        levelDetails.Add("HeadShot", "0");
        levelDetails.Add("BodyShot", "0");       
        levelCompleteadnFailUIScript.papulateUIForLevelFail(levelDetails);
    }

    /// <summary>
    /// Shared by both endings. It hides the player and the zoom overlay, returns to the objective
    /// camera with a 100-degree field of view and fog, shows only this level's end scene, and
    /// deactivates every level object.
    /// </summary>
    void ShowEndingScene()
    {
        Player.SetActive(false);
        ZoomImg.SetActive(false);
        ObjectiveCamera.SetActive(true);
        ObjectiveCamera.GetComponent<Camera>().fieldOfView = 100;
        RenderSettings.fog = true;
        for (int i = 0; i < LevelEndScene.Length; i++)
        {
            if (i == AnimalsConstants.currentLevelNumber - 1)
            {
                LevelEndScene[i].SetActive(true);
                Debug.Log("level end scene enabled in GamePlay Manager " + i);
            }
            else
            {
                LevelEndScene[i].SetActive(false);
            }
        }
        for (int j = 0; j < totalLevels.Length; j++)
        {
            totalLevels[j].SetActive(false);
        }
    }

    private Vector3 fireSprayDirection;
    private WeaponBehavior wbComponent;

    /// <summary>
    /// Decides whether a shot becomes the slow-motion bullet cam. It returns true only after
    /// spawning the cinematic bullet; every earlier return of false means no bullet cam for this
    /// shot.
    /// </summary>
    public bool HandleBulletTimeDelegate(WeaponBehavior weaponBehaviour_, RaycastHit hit, GameObject BulletPrefab)
    {

        int damage = weaponBehaviour_.damage;

        // The hit collider's object must carry CharacterDamage, because its hitPoints are read
        // without a null check.
        float animalHitPoints = hit.collider.gameObject.GetComponent<CharacterDamage>().hitPoints;

        int killsWithThisShot = AnimalsConstants.TotalKills + 1;

        int killsNeeded = AnimalsConstants.NumberOfKillsInEachLevels[AnimalsConstants.currentLevelNumber - 1];

        // The cam plays only for a shot that both reaches the level's kill target and kills
        // outright. Example: 2 kills, 3 needed, 80 hit points and damage 100. Then 3 < 3 is false
        // and 80 - 100 = -20 is not above 0, so the checks continue.
        if ((killsWithThisShot < killsNeeded) || (animalHitPoints - damage) > 0)
            return false;

        Debug.Log("Burst and Auto" + Player.GetComponentInChildren<FPSPlayer>().WeaponBehaviorComponent.burstAndAuto);

        // When the player's current weapon has burstAndAuto set, no bullet cam plays.
        if (Player.GetComponentInChildren<FPSPlayer>().WeaponBehaviorComponent.burstAndAuto)
            return false;

        // Animals whose Emerald_Animal_AI is active and enabled are excluded.
        if (hit.collider.gameObject.GetComponent<Emerald_Animal_AI>() != null && hit.collider.gameObject.GetComponent<Emerald_Animal_AI>().isActiveAndEnabled)
        {
            return false;
        }
        // Spline-moving animals are stopped and their animations halted here, before the Flesh and
        // head-shot checks. They stay stopped even if a later check returns false.
        if (hit.collider.gameObject.GetComponent<SWS.splineMove>())
        {
            hit.collider.gameObject.GetComponent<SWS.splineMove>().Stop();
            hit.collider.gameObject.GetComponent<AnimationHandler>().StopAllAnimations();
        }

        // shooting at Animals
        if (hit.collider.tag != "Flesh")
        {
            return false;
        }

        // On head-shot levels, the hit must land where CharacterDamage.isHeadshot accepts it.
        if (hit.collider.gameObject.GetComponent<CharacterDamage>().headShotLevel && !hit.collider.gameObject.GetComponent<CharacterDamage>().isHeadshot(hit.collider))
        {
            return false;
        }

        switch (AnimalsConstants.currentLevelNumber)
        {
            // Levels 13 and 21 never start the bullet cam here.
            case 13:
            case 21:
                return false;
            default:
                Player.GetComponentInChildren<FPSPlayer>().bulletCamStarted = true;
                // Slow motion starts only once every check has passed and the bullet cam plays.
                Time.timeScale = 0.5f;

                // Clones the prefab at its own position and rotation. The clone has no parent, so
                // setting its local scale to the prefab's world scale keeps the same size on
                // screen.
                GameObject bullet = Instantiate(BulletPrefab, BulletPrefab.transform.position, BulletPrefab.transform.rotation);
                bullet.SetActive(true);
                bullet.transform.localScale = BulletPrefab.transform.lossyScale;
                Bullet tempBulletScript = bullet.GetComponent<Bullet>();
                tempBulletScript.parentWeaponBehaviour = weaponBehaviour_;
                tempBulletScript.setTargetObject(hit);
                tempBulletScript.showCamera();
                // Sends every other animal in the level running while the cam plays.
                StartRUnningAfterBulletCam(hit.collider.gameObject);
                isBulletCamStarted = true;
                StartCoroutine("bulletSoundCR");

                return true;
        }
    }

    IEnumerator bulletSoundCR()
    {
        // WaitForSeconds uses scaled time, so at the 0.5 time scale set above this half-second
        // wait lasts about one real second.
        yield return new WaitForSeconds(0.5f);
        SoundManager.PlaySound(SoundManager.SelectSound.BulletSloMo);
    }

    void StartRUnningAfterBulletCam(GameObject obj)
    {
        Debug.Log("Call for running ");

        // The current level's object must have a GamePlayLevel whose AnimalsArr lists the animals.
        // Empty slots and the animal that was shot are skipped.
        GamePlayLevel playLevelRef = totalLevels[AnimalsConstants.currentLevelNumber - 1].GetComponent<GamePlayLevel>();
        {
            AnimationHandler animHandlerRef;
            int animalCount = playLevelRef.AnimalsArr.Length;
            for (int i = 0; i < animalCount; i++)
            {
                if (playLevelRef.AnimalsArr[i] != null && playLevelRef.AnimalsArr[i] != obj)
                {
                    animHandlerRef = playLevelRef.AnimalsArr[i].GetComponent<AnimationHandler>();
                    animHandlerRef.RunAfterBulletCam();
                }
            }

        }
    }


    public void alertNPCs(RaycastHit hit)
    {
        // The after-fire track replaces the environment sound only if it is not already playing,
        // so repeated shots do not restart it.
        if (!SoundManager.Instance.afterFireSound.isPlaying)
        {
            SoundManager.StopSound(SoundManager.SelectSound.Environment);
            SoundManager.PlaySound(SoundManager.SelectSound.AfterFire);
        }
        int totalKills = AnimalsConstants.TotalKills;
        int killsNeeded = AnimalsConstants.NumberOfKillsInEachLevels[AnimalsConstants.currentLevelNumber - 1];


        // On levels 8 and 9, nothing beyond the sound change happens.
        if (AnimalsConstants.currentLevelNumber == 8 || AnimalsConstants.currentLevelNumber == 9)
        {
            return;
        }


        // A flesh hit on a level needing one kill, or a flesh hit when kills already equal the
        // target, alerts nobody.
        if (killsNeeded == 1 && hit.collider != null && hit.collider.gameObject.tag.Equals("Flesh"))
        {
            return;
        }

        if (hit.collider != null && hit.collider.gameObject.tag.Equals("Flesh") && totalKills == killsNeeded)
        {
            return;
        }



        // isAlert latches only on standing levels, so they alert the herd once per level. Walking
        // levels repeat the alert on every qualifying shot.
        if (!isAlert)
        {
            if (!walkingAndHunting)
            {
                isAlert = true;
            }
            GameObject notToAlert = null;
            GamePlayLevel playLevelRef = totalLevels[AnimalsConstants.currentLevelNumber - 1].GetComponent<GamePlayLevel>();
            // When the shot hit an animal, that animal is left out of the alert animation. Animals
            // that are running or dead never get it.
            if (hit.collider != null && hit.collider.gameObject.tag.Equals("Flesh"))
            {
                notToAlert = hit.collider.gameObject;
            }
            {
                AnimationHandler animHandlerRef;
                int animalCount = playLevelRef.AnimalsArr.Length;
                for (int i = 0; i < animalCount; i++)
                {
                    GameObject animalToBeAlerted_ = playLevelRef.AnimalsArr[i];

                    if (notToAlert != null && animalToBeAlerted_ != null)
                    {
                        animHandlerRef = animalToBeAlerted_.GetComponent<AnimationHandler>();
                        if (animHandlerRef != null && animalToBeAlerted_ != notToAlert && !animalToBeAlerted_.GetComponent<CharacterDamage>().IsRuuning && !animalToBeAlerted_.GetComponent<CharacterDamage>().isDied)
                        {
                            animHandlerRef.PlayAlertAnimation();
                        }
                    }
                    else if (animalToBeAlerted_ != null && !animalToBeAlerted_.GetComponent<CharacterDamage>().IsRuuning && !animalToBeAlerted_.GetComponent<CharacterDamage>().isDied)
                    {
                        animHandlerRef = animalToBeAlerted_.GetComponent<AnimationHandler>();
                        if (animHandlerRef != null)
                        {
                            animHandlerRef.PlayAlertAnimation();
                        }
                    }
                    // Every live animal with Emerald_Animal_AI flees from the player, including
                    // the one that was hit. Animals without that component skip the rest of the
                    // loop.
                    if (animalToBeAlerted_ != null && animalToBeAlerted_.GetComponent<Emerald_Animal_AI>() != null && !animalToBeAlerted_.GetComponent<CharacterDamage>().isDied)
                    {
                        animalToBeAlerted_.GetComponent<Emerald_Animal_AI>().MakeFlee(_fpsPlayer.gameObject);
                    }
                    else
                    {
                        continue;
                    }

                    // Viewport x and y between 0 and 1 with positive z mean the animal is in front
                    // of the main camera and inside its view. Visible animals also switch to
                    // attacking the player.
                    Vector3 screenPoint = Camera.main.WorldToViewportPoint(animalToBeAlerted_.transform.position);
                    bool onScreen = screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < 1 && screenPoint.y > 0 && screenPoint.y < 1;

                    Debug.Log("Animal " + animalToBeAlerted_.name + " onScreen " + onScreen);
                    if (onScreen)
                    {
                        animalToBeAlerted_.GetComponent<Emerald_Animal_AI>().isAlertAttackingAnimal = true;
                        animalToBeAlerted_.GetComponent<Emerald_Animal_AI>().isPlayer = true;
                        animalToBeAlerted_.GetComponent<Emerald_Animal_AI>().MakeAttack(_fpsPlayer.gameObject);
                    }
                }

            }
        }
    }

    void alertAnimals(GameObject obj)
    {
        // The given object must have an AnimationHandler, because it is used without a null check.
        obj.GetComponent<AnimationHandler>().PlayAlertAnimation();
    }

    private void animalisDeadCallback(GameObject animal, bool isHeadShot, bool isWronganimalKilled)
    {
        Debug.Log(gameObject.name + "gameobjectname");

        // Removes the dead animal's minimap marker if it has an active one.
        bl_MiniMapItem miniMapItemRef = animal.GetComponent<bl_MiniMapItem>();
        if (miniMapItemRef != null && miniMapItemRef.isActiveAndEnabled)
        {
            miniMapItemRef.DestroyItem(false);
        }

        // Updates the HUD for the kill. isWronganimalKilled is only passed on to the achievements.
        _gamePlayGUI.toogleHeadShotBodyShotImg(isHeadShot);
        _gamePlayGUI.updatekilledAnimalText();
        if (isHeadShot)
        {
            SoundManager.PlaySound(SoundManager.SelectSound.HeadShotSound);
        }
        HuntsmanGameCentre.achievements_AnimalDead(animal, isHeadShot, isWronganimalKilled);
    }

    void AttacingAnimal_onAnimalAttack(GameObject animal)
    {
        // An attack ends the level as a failure, unless a bullet cam is running when gameOverFun
        // receives it.
        StartCoroutine("showBloodCR");


    }

    IEnumerator showBloodCR()
    {
        // Both waits use scaled time: half a second before the full-screen blood overlay, then
        // another half second before the level fails.
        yield return new WaitForSeconds(0.5f);
        _gamePlayGUI.showBloodImpoactWholeScreen();
        yield return new WaitForSeconds(0.5f);
        gameOver(false);
    }

 }
