/*
 * Sells one special offer: offerClicked hides the panel, logs an analytics event and buys SKUS[7]
 * with this object receiving the purchase callbacks, while failures are ignored.
 */
using System;
using UnityEngine;

public class OffersManager : MonoBehaviour ,IGSSInAppPurchases {

    public delegate void OfferManagerPurchaseSuccess();
    public static event OfferManagerPurchaseSuccess OMpurchaseSuccess;
    
    public void offerClicked() {

        this.gameObject.SetActive(false);
        CustomAnalytics.logDesignEvent ( AnimalsConstants.ANALYTIC_KEY_BTN_ACTION + "UnlockAllOffer1");
        PELDERIXInAppPurchases.PurchaseItem(PELDERIXInAppPurchases.instance.SKUS[7].ID,this);
    }
    public void backButtonPressed() {

        this.gameObject.SetActive(false);
    }

    public void PurchaseSuccessful(string sku)
	{
            Debug.Log("Special Offer unlocked");
            // A success for any other SKU only logs; for SKUS[7] the offer flag is set to 1 and
            // OMpurchaseSuccess listeners are notified.
            if (sku.Equals (PELDERIXInAppPurchases.instance.SKUS [7].ID)) {
				PlayerPrefs.SetInt (AnimalsConstants.KEY_OFFER1, 1);
				if (OMpurchaseSuccess != null) {
					OMpurchaseSuccess ();
				}
			}
    }
    public void PurchaseFailed(string sku) {
    }
}
