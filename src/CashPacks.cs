/*
 * Handles the cash-pack store panel. Buttons request purchases by SKU index, and the purchase
 * callback maps the returned SKU back to a reward. SKU entries 0 to 3 grant the amount at the same
 * index of inAppBundleCashValues; that amount is added to the total, saved in PlayerPrefs and
 * shown in the top bar. Entry 4 removes ads and saves the no-ads flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashPacks : MonoBehaviour,IGSSInAppPurchases{

	public TopBarController _topBarController;
	public Button _removeAds;

	void Start()
	{
		// Hides the remove-ads button when the saved no-ads flag is 1, the value
		// PurchaseSuccessful stores.
		if(PlayerPrefs.GetInt(AnimalsConstants.KEY_NOADS) == 1)
			_removeAds.gameObject.SetActive(false);
	}

	public void BuyButtonAction(Button btn)
	{
		// The button's tag must be a numeric string giving an SKU index, or int.Parse throws.
		int tag = int.Parse(btn.tag);

		PELDERIXInAppPurchases.PurchaseItem(PELDERIXInAppPurchases.instance.SKUS[tag].ID,this);
	}

	public void backButtonAction()
	{
		Time.timeScale = 1;
		this.gameObject.SetActive(false);
	}

	public void removeAdsBtnAction()
	{
		PELDERIXInAppPurchases.PurchaseItem(PELDERIXInAppPurchases.instance.SKUS[4].ID,this);
	}

	void updateCash(int cashPurchased)
	{
		AnimalsConstants.totalCash += cashPurchased;
		PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_CASH, AnimalsConstants.totalCash);
		_topBarController.CashValue = AnimalsConstants.totalCash;
	}

	public void PurchaseSuccessful (string sku)
	{
		int cashObtaind = 0;
		if(sku.Equals(PELDERIXInAppPurchases.instance.SKUS[0].ID))
		{
			cashObtaind = AnimalsConstants.inAppBundleCashValues[0];
			updateCash(cashObtaind);
		}
		else if(sku.Equals(PELDERIXInAppPurchases.instance.SKUS[1].ID))
		{
			cashObtaind = AnimalsConstants.inAppBundleCashValues[1];
			updateCash(cashObtaind);
		}
		else if(sku.Equals(PELDERIXInAppPurchases.instance.SKUS[2].ID))
		{
			cashObtaind = AnimalsConstants.inAppBundleCashValues[2];
			updateCash(cashObtaind);
		}
		else if(sku.Equals(PELDERIXInAppPurchases.instance.SKUS[3].ID))
		{
			cashObtaind = AnimalsConstants.inAppBundleCashValues[3];
			updateCash(cashObtaind);
		}
		else if(sku.Equals(PELDERIXInAppPurchases.instance.SKUS[4].ID))
		{//REMOVE ADS
			Debug.Log("Remove Ads Done!!");
			_removeAds.gameObject.SetActive(false);
			ConsoliPELDERIXUtills.removeAds();
			PlayerPrefs.SetInt(AnimalsConstants.KEY_NOADS, 1);
		}
	}

	public void PurchaseFailed (string sku)
	{
	}
}
