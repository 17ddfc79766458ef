/*
 * Shows the player's cash and XP in a top bar and keeps them up to date through
 * GameManager.updateTopBarCashXP while the bar is enabled. It also opens the settings view and
 * grants cash after a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarController : MonoBehaviour
{

    public Text _cashText;

    public Text _xpText;

    public Button _plusCashButton;

    private int cashValue;
    /// <summary>
    /// Setting the value also rewrites the label, so assigning it is enough to refresh the display.
    /// </summary>
    public int CashValue
    {
        get { return cashValue; }
        set
        {
            cashValue = value;
            _cashText.text = "" + cashValue;
        }
    }

    private int xpValue;
    public int XPValue
    {
        get { return xpValue; }
        set
        {
            xpValue = value;
            _xpText.text = "" + xpValue;
        }
    }

    public Canvas settingsView;

    /// <summary>
    /// Subscribes and then reads the current totals, so the bar is correct even if no event arrives
    /// while it is disabled.
    /// </summary>
    void OnEnable()
    {
        GameManager.updateTopBarCashXP += GameManager_updateTopBarCashXP;
        CashValue = AnimalsConstants.totalCash;
        XPValue = AnimalsConstants.totalXP;
    }

    void OnDisable() 
    {
        GameManager.updateTopBarCashXP -= GameManager_updateTopBarCashXP;
    }

	void Start ()
	{
	}

    /// <summary>
    /// The event sends XP first and cash second.
    /// </summary>
    void GameManager_updateTopBarCashXP(int xp, int cash)
    {
		Debug.Log ("GameManager_updateTopBarCashXP");
        XPValue = xp;
        CashValue = cash;
    }

    public void showSettingsScreen()
    {
		CustomAnalytics.logDesignEvent(AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "TopBarSettings");
        settingsView.gameObject.SetActive(true);
    }

    public void cashpacksButtonAction()
    {
       
    }

    public void showRewardedVideoBtnAction()
    {
        Debug.Log("showRewardedVidoeBtnAction");
        // The callback adds AnimalsConstants.rewardedCashValue to the static total, shows it,
        // saves it and then calls LoadRewarded with 4.
        AdsManager.Instance.showRewardedVideoWithOption(() =>
        {
            Debug.Log("Rewardecallback in StoreGUI Manager");
            AnimalsConstants.totalCash += AnimalsConstants.rewardedCashValue;
            CashValue = AnimalsConstants.totalCash;
            PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_CASH, AnimalsConstants.totalCash);
            ConsoliAds.Instance.LoadRewarded(4);
        });
    }
}
