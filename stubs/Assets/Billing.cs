// Stand-in for the in-app billing plug-in. No store is reachable here: every purchase asked for is
// recorded and answered unpaid, through the listener's PurchaseFailed. Only a test may call
// PurchaseSuccessful itself.
using System.Collections.Generic;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public class PELDERIXInAppPurchases
{
    public class SKU
    {
        public string ID;
    }

    public static readonly PELDERIXInAppPurchases instance = new PELDERIXInAppPurchases();
    public static readonly List<string> asked = new List<string>();
    public SKU[] SKUS = new SKU[8];

    PELDERIXInAppPurchases()
    {
        for (int i = 0; i < SKUS.Length; i++)
        {
            SKUS[i] = new SKU { ID = "sku" + i };
        }
    }

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        asked.Add(sku);
        listener.PurchaseFailed(sku);
    }
}
