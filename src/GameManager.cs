using System.Collections;
using UnityEngine;

/// <summary>
/// The menu's manager in the GamePlay scene: starts the level picked on the menu, or at once after
/// Next, opens the store tutorial when it is due, tells the top bar of store purchases and hands the
/// weapon equipped in the store to the player.
/// </summary>
public class GameManager : MonoBehaviour
{
    public delegate void UpdateTopBarCashXP(int xp, int cash);
    public static event UpdateTopBarCashXP updateTopBarCashXP;

    public GameplayManager gameplayManager;
    public StoreGuiManager store;

    void OnEnable()
    {
        StoreGuiManager.updateTotalCashOnPurchase += StoreGuiManager_updateTotalCashOnPurchase;
        StoreGuiManager.storeBackButtonAction += StoreGuiManager_storeBackButtonAction;
    }

    void OnDisable()
    {
        StoreGuiManager.updateTotalCashOnPurchase -= StoreGuiManager_updateTotalCashOnPurchase;
        StoreGuiManager.storeBackButtonAction -= StoreGuiManager_storeBackButtonAction;
    }

    void Start()
    {
        // The first weapon is the one every player starts with equipped.
        PlayerPrefs.SetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + 0, 1);
        if (AnimalsConstants.isNextPressed)
        {
            AnimalsConstants.isNextPressed = false;
            levelButtonAction(AnimalsConstants.currentLevelNumber);
            return;
        }
        gameplayManager.menus.SetActive(true);
        if (AnimalsConstants.currentLevelNumber == 6 && PlayerPrefs.GetInt(AnimalsConstants.KEY_IS_STORE_TUTORIAL_DONE, 0) == 0)
        {
            StartCoroutine(openStoreTutorial());
        }
    }

    public void levelButtonAction(int levelNumber)
    {
        AnimalsConstants.currentLevelNumber = levelNumber;
        gameplayManager.menus.SetActive(false);
        gameplayManager.LevelPositionSettings();
    }

    IEnumerator openStoreTutorial()
    {
        store.gameObject.SetActive(true);
        // The store sets itself up in its Start, so the tutorial begins a frame later.
        yield return null;
        store.startTutorial();
    }

    void StoreGuiManager_updateTotalCashOnPurchase(int cash)
    {
        if (updateTopBarCashXP != null)
            updateTopBarCashXP(AnimalsConstants.totalXP, cash);
    }

    // The level started next holds the weapon equipped in the store, as GameplayManager.Start sets it.
    void StoreGuiManager_storeBackButtonAction()
    {
        gameplayManager._fpsPlayer.PlayerWeaponsComponent.firstWeapon = AnimalsConstants.currentSelectedGunIndex + 1;
    }
}
