/*
 * Runs the weapon store screen. It shows one weapon at a time from _weaponsArray, with its stats
 * taken from the entry at the same index in _weaponsData. Each weapon's purchased state is stored
 * in PlayerPrefs under KEY_WEAPON_PURCHASED plus its index, and the equipped index is kept in a
 * field, in AnimalsConstants and in PlayerPrefs. After every browse, buy, equip or unlock,
 * checkifCurrentWeaponPurchasedAndEquiped decides which of the Buy button, Equip button, Equipped
 * badge and price to show. A tutorial mode and the unlock-all purchase paths, either through the
 * in-app purchase callback or the OffersManager event, change the same stored state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store GUI Manager. Controls all of the logic and UI.
/// </summary>
public class StoreGuiManager : MonoBehaviour, IGSSInAppPurchases
{

    public Button _nextButton;
    public Button _prevButton;
    public Button _equipButton;
    public Button _buyButton;
    public Button _unlockAllButton;
    public Button _backButton;

    public Text _nameText;
    public Text _damageText;
    public Text _zoomText;
    public Text _clipsizeText;
    public Text _weaponPrice;
    public Image _weaponPriceImg;
    public Image _weaponEquipedImg;

    /// <summary>
    /// Works alongside _weaponsData: index i in both arrays describes the same weapon, so
    /// _weaponsData needs at least as many entries as this array.
    /// </summary>
    public GameObject[] _weaponsArray;
    public Weapon[] _weaponsData;
    public int equipedWeaponIndex;


    public delegate void StoreBackButtonAction();
    /// <summary>
    /// Static event raised after the store hides itself, so other screens can react to the store
    /// closing.
    /// </summary>
    public static event StoreBackButtonAction storeBackButtonAction;

    public delegate void UpdateTotalCash(int cash);

    /// <summary>
    /// Static event that carries the new cash total after a purchase has been paid for.
    /// </summary>
    public static event UpdateTotalCash updateTotalCashOnPurchase;


    /// <summary>
    /// Records which weapon object is currently active, so that browsing can hide it before showing
    /// the next one.
    /// </summary>
    private int previousWeaponIndex;
    private int currentWeaponIndex;
    [HideInInspector]
    public int totalCash;


    private bool isTutorial;
    public GameObject offerPack;
    /// <summary>
    /// Counted only once, in Start, to decide whether the unlock-all button is still needed.
    /// </summary>
    private int purchasedWeaponCount;


    /// <summary>
    /// Marks every weapon as purchased and then refreshes the buttons for the weapon currently on
    /// screen.
    /// </summary>
    void OffersManager_OMpurchaseSuccess()
    {
        for (int i = 0; i < _weaponsArray.Length; i++)
        {
            PlayerPrefs.SetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + i, 1);
        }
        checkifCurrentWeaponPurchasedAndEquiped();
    }



    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < _weaponsArray.Length; i++)
        {
            if (PlayerPrefs.GetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + i, 0) == 1)
            {
                purchasedWeaponCount++;
            }
        }
        // When every weapon is owned, the unlock-all button is hidden and the offer counter is not
        // advanced. Otherwise, while KEY_OFFER1 is 0, the counter counts store openings. The
        // stored count is n−1 on the nth visit and the pack shows when that value is a nonzero
        // multiple of 6, so it appears on the 7th, 13th and later such visits.
        if (purchasedWeaponCount == _weaponsArray.Length)
        {
            _unlockAllButton.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(AnimalsConstants.KEY_OFFER1) == 0)
        {
            int count = PlayerPrefs.GetInt(AnimalsConstants.KEY_OFFER1Count);
            if (count != 0 && count % 6 == 0)
            {
                offerPack.SetActive(true);
            }
            count++;
            PlayerPrefs.SetInt(AnimalsConstants.KEY_OFFER1Count, count);
        }

        // populate the first gun by default.
        currentWeaponIndex = 0;
        previousWeaponIndex = currentWeaponIndex;
        // The store always opens on weapon 0, but the equipped weapon comes from the current game
        // selection.
        equipedWeaponIndex = AnimalsConstants.currentSelectedGunIndex;

        // Every weapon object is hidden so that only the starting one is visible.
        for (int i = 0; i < _weaponsArray.Length; i++)
        {
            _weaponsArray[i].SetActive(false);
        }
        _weaponsArray[currentWeaponIndex].SetActive(true);
        populateWeaponAtIndex(currentWeaponIndex);

        // The browse arrows are hidden at each end of the list, which keeps nextBackWeapon's index
        // within the array bounds.
        _nextButton.gameObject.SetActive(currentWeaponIndex < _weaponsArray.Length - 1);
        _prevButton.gameObject.SetActive(currentWeaponIndex > 0);

        checkifCurrentWeaponPurchasedAndEquiped();
        // Subscribed after the first refresh. It is paired with the unsubscribe in OnDestroy so
        // the static event does not keep calling a destroyed component.
        OffersManager.OMpurchaseSuccess += OffersManager_OMpurchaseSuccess;
    }

    void OnDestroy()
    {
        OffersManager.OMpurchaseSuccess -= OffersManager_OMpurchaseSuccess;
    }



    //ButtonActions
    public void prevButtonAction()
    {
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        if (isTutorial)
        {
            PlayerPrefs.SetInt(AnimalsConstants.KEY_IS_STORE_TUTORIAL_DONE, 1);
            PlayerPrefs.Save();
        }

        this.gameObject.SetActive(false);
        if (storeBackButtonAction != null)
        {
            storeBackButtonAction();
        }
        isTutorial = false;
    }

    public void unlockAllbuttonAction()
    {
        CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "UnlockAll");
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        // Buys the SKU at index 5 of the purchase list. This component is passed in as the
        // IGSSInAppPurchases receiver, so the result can come back to PurchaseSuccessful or
        // PurchaseFailed.
        PELDERIXInAppPurchases.PurchaseItem(PELDERIXInAppPurchases.instance.SKUS[5].ID, this);
    }

    public void EquipButtonAction()
    {
        CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "EquipWeapon" + currentWeaponIndex);
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        // The equipped index is written to three places (this field,
        // AnimalsConstants.currentSelectedGunIndex and PlayerPrefs), and the button refresh that
        // follows reads the field.
        equipedWeaponIndex = currentWeaponIndex;
        AnimalsConstants.currentSelectedGunIndex = equipedWeaponIndex;
        PlayerPrefs.SetInt(AnimalsConstants.KEY_EQUIPED_WEAPON, equipedWeaponIndex);

        checkifCurrentWeaponPurchasedAndEquiped();
        if (isTutorial)
        {
            tutorialStep3();
        }
        // While the first-run tutorial is unfinished, the tutorial hand moves on to point at the
        // back button and records the EQUIPED step.
        if (AnimalsConstants.isTutorialDone == 0)
        {
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_TUTORIAL + AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "Equip");
            TutorialHand.Instance.incrementStep();
            TutorialHand.Instance.showTutorialRightHandAtObject(_backButton.GetComponent<RectTransform>());
            TutorialHand.Instance.stepNumber = TutorialHand.TutorialStep.EQUIPED;
        }
    }

    public void nextBackWeapon(Button btn)
    {
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        // The button's tag must be a numeric string, or int.Parse throws. A tag of "0" means the
        // previous weapon, and any other number means the next one.
        if (int.Parse(btn.tag) == 0) //prev
        {
            _weaponsArray[previousWeaponIndex].SetActive(false);
            currentWeaponIndex--;
            _weaponsArray[currentWeaponIndex].SetActive(true);
        }
        else //next
        {
            _weaponsArray[previousWeaponIndex].SetActive(false);
            currentWeaponIndex++;
            _weaponsArray[currentWeaponIndex].SetActive(true);
        }

        _nextButton.gameObject.SetActive(currentWeaponIndex < _weaponsArray.Length - 1);     //show the next button
        _prevButton.gameObject.SetActive(currentWeaponIndex > 0);   //show the back button

        populateWeaponAtIndex(currentWeaponIndex);
        checkifCurrentWeaponPurchasedAndEquiped();
        // Updated only after the new weapon is shown, so the next press hides the right object.
        // For example, moving from 2 to 3 hides weapon 2, shows weapon 3 and stores 3 here.
        previousWeaponIndex = currentWeaponIndex;
    }

    public void purchaseButtonAction()
    {
        SoundManager.PlaySound(SoundManager.SelectSound.buttonClick);
        Weapon weaponData = _weaponsData[currentWeaponIndex];
        // The cash is re-read from AnimalsConstants on each press, so changes made elsewhere, such
        // as rewarded-video cash, are counted.
        totalCash = AnimalsConstants.totalCash;
        // The price is stored as a string and parsed for each comparison. With 500 cash and a
        // price of "300", the weapon is marked purchased and 200 remains. With 200 cash, nothing
        // is bought, but the tutorial steps below still run.
        if (totalCash >= int.Parse(weaponData.price))
        {
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "PurchaseWeapon" + currentWeaponIndex);
            PlayerPrefs.SetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + currentWeaponIndex, 1);
            checkifCurrentWeaponPurchasedAndEquiped();
            totalCash -= int.Parse(weaponData.price);
            updateTotalCash();

        }

        if (isTutorial)
        {
            tutorialStep2();
        }
        if (AnimalsConstants.isTutorialDone == 0)
        {
            CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_TUTORIAL + AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "Purchase");
            TutorialHand.Instance.incrementStep();
            TutorialHand.Instance.showTutorialHandAtObject(_equipButton.GetComponent<RectTransform>());
            TutorialHand.Instance.stepNumber = TutorialHand.TutorialStep.EQUIPBTN;
        }
    }

    //Functions
    void populateWeaponAtIndex(int index)
    {
        Weapon wd = _weaponsData[index];
        _nameText.text = "" + wd.name;
        _damageText.text = "" + wd.weaponAtributes.DAMAGE;
        _zoomText.text = "" + wd.weaponAtributes.ZOOM;
        _clipsizeText.text = "" + wd.weaponAtributes.CLIPSIZE;
        _weaponPrice.text = "" + wd.price;
    }

    /// <summary>
    /// There are two modes. Before the first-run tutorial is done, an owned weapon shows the Equip
    /// button only while the tutorial hand is at PURCHASEBTN and shows the Equipped badge
    /// otherwise, ignoring equipedWeaponIndex. After the tutorial, the badge shows only when the
    /// weapon on screen is the equipped one. An unowned weapon always shows Buy and its price.
    /// </summary>
    void checkifCurrentWeaponPurchasedAndEquiped()
    {

        if (AnimalsConstants.isTutorialDone == 0)
        {
            if (PlayerPrefs.GetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + currentWeaponIndex, 0) == 1)
            {
                _buyButton.gameObject.SetActive(false);
                if (TutorialHand.Instance.stepNumber == TutorialHand.TutorialStep.PURCHASEBTN)
                {
                    _equipButton.gameObject.SetActive(true);
                    _weaponEquipedImg.gameObject.SetActive(false);
                }
                else
                {
                    _equipButton.gameObject.SetActive(false);
                    _weaponEquipedImg.gameObject.SetActive(true);
                }
                _weaponPrice.gameObject.SetActive(false);
                _weaponPriceImg.gameObject.SetActive(false);
            }
            else
            {
                _buyButton.gameObject.SetActive(true);
                _equipButton.gameObject.SetActive(false);
                _weaponEquipedImg.gameObject.SetActive(false);
                _weaponPrice.gameObject.SetActive(true);
                _weaponPriceImg.gameObject.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + currentWeaponIndex, 0) == 1)
            {
                _buyButton.gameObject.SetActive(false);
                if (currentWeaponIndex == equipedWeaponIndex)
                {
                    _weaponEquipedImg.gameObject.SetActive(true);
                    _equipButton.gameObject.SetActive(false);
                }
                else
                {
                    _equipButton.gameObject.SetActive(true);
                    _weaponEquipedImg.gameObject.SetActive(false);
                }
                _weaponPrice.gameObject.SetActive(false);
                _weaponPriceImg.gameObject.SetActive(false);
            }
            else
            {
                _buyButton.gameObject.SetActive(true);
                _equipButton.gameObject.SetActive(false);
                _weaponEquipedImg.gameObject.SetActive(false);
                _weaponPrice.gameObject.SetActive(true);
                _weaponPriceImg.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Pushes the new total to AnimalsConstants, PlayerPrefs and then to subscribers, in that
    /// order, so listeners read a value that has already been stored.
    /// </summary>
    private void updateTotalCash()
    {
        AnimalsConstants.totalCash = totalCash;
        PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_CASH, totalCash);
        if (updateTotalCashOnPurchase != null)
        {
            updateTotalCashOnPurchase(totalCash);
        }
    }


    //Tutorial
    public void startTutorial()
    {
        isTutorial = true;
        tutorialStep1();
        checkifCurrentWeaponPurchasedAndEquiped();
    }

    void tutorialStep1()
    {
        _prevButton.gameObject.SetActive(true);
        _buyButton.gameObject.SetActive(true);
        _weaponsArray[0].SetActive(false);

        _weaponsArray[1].SetActive(true);
        previousWeaponIndex = 1;
        currentWeaponIndex = 1;
        // Equipped is forced to 0 so that weapon 1 shows as not equipped once it is bought.
        equipedWeaponIndex = 0;
        populateWeaponAtIndex(1);
        btnAnimationToogle(_buyButton, true);
    }

    void tutorialStep2()
    {
        btnAnimationToogle(_buyButton, false);
        btnAnimationToogle(_equipButton, true);
    }

    void tutorialStep3()
    {
        btnAnimationToogle(_backButton, true);
    }


    /// <summary>
    /// Sets the two Animator bools to opposite values. Each button passed in needs an Animator
    /// component.
    /// </summary>
    void btnAnimationToogle(Button btn, bool shouldStart)
    {
        btn.GetComponent<Animator>().SetBool("startAnim", shouldStart);
        btn.GetComponent<Animator>().SetBool("stopAnim", !shouldStart);
    }


    public void enableTutorialButtons()
    {
    }

    public void disableTutorialButtons()
    {
    }



    /// <summary>
    /// Only the SKU at index 5 is handled. Other SKUs reach this method, log a message and change
    /// nothing.
    /// </summary>
    public void PurchaseSuccessful(string sku)
    {
        Debug.Log("All items unlocked");
        if (sku.Equals(PELDERIXInAppPurchases.instance.SKUS[5].ID))
        {
            Debug.Log("test 0");
            for (int i = 0; i < _weaponsArray.Length; i++)
            {
                PlayerPrefs.SetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + i, 1);
            }
            _unlockAllButton.gameObject.SetActive(false);
            checkifCurrentWeaponPurchasedAndEquiped();
        }
    }

    public void PurchaseFailed(string sku)
    {
    }
}
