/*
 * Connects the game to the Google Play billing plugin. On Start it initialises billing, subscribes
 * handlers to the billing manager's static events and, five seconds later, queries inventory for
 * every SKU in allSkus. A purchase of one of the first four SKUs (the unlock packs) is granted at
 * once. Any other purchase is consumed first, and the coin-pack branches (indexes 4 to 9) run only
 * in the consume-success handler. A successful inventory query consumes each owned purchase it
 * returns, caches the SKU list and stores each SKU's price string in PlayerPrefs under its product
 * id.
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance replaces any earlier one.
    /// </summary>
    public static InAppPurchaseManager Instance;
    public static string pricesArrayKey = "pricesArrayKey";

    /// <summary>
    /// Order matters, because handlers and BuyProductID refer to entries by index: 0 to 3 are
    /// handled directly on purchase, and 4 to 9 only after a successful consume.
    /// </summary>
    public static string[] allSkus = {
        "com.galvidor.archery360.unlockallarrows",
        "com.galvidor.archery360.unlockallbows",
        "com.galvidor.archery360.unlockalllevels",
        "com.galvidor.archery360.unlockalllevelsarrowsandbows",
        "com.galvidor.archery360.coinstarterpack",
        "com.galvidor.archery360.handfulofcoins",
        "com.galvidor.archery360.stackofcoins",
        "com.galvidor.archery360.potofcoins",
        "com.galvidor.archery360.chestofcoins",
        "com.galvidor.archery360.barrelofcoins"
    };

    public static List<string> prices = new List<string>();

    /// <summary>
    /// Stays null until the first successful inventory query assigns it.
    /// </summary>
    public static List<GoogleSkuInfo> storeProducts;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// i indexes allSkus, so BuyProductID(4) buys the coin starter pack, and a value outside 0 to 9
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void BuyProductID(int i)
    {
        GoogleIAB.purchaseProduct(allSkus[i]);
    }

    private void Start()
    {
        string[] stringArray = { "1", "2", "3" };
        PlayerPrefsX.SetStringArray(pricesArrayKey, stringArray);

        // Android Configuration code
        string key = "your public key from the Android developer portal here";
        key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        // initialize the helper
        GoogleIAB.init(key);

        // listen for that supah important billing event
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

        // Invoke looks the method up by its name string, so renaming initQueryInventory breaks
        // this call silently; the query is not tied to billingSupportedEvent.
        Invoke("initQueryInventory", 5);
    }

    private void initQueryInventory() => GoogleIAB.queryInventory(allSkus);

    void billingSupportedEvent()
    {
        Debug.Log("Renlatia billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("Renlatia billingNotSupportedEvent: " + error);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("Renlatia purchased Item=" + purchase.productId);
        // Each of the four unlock SKUs sets NoAdsDone to "true" and calls ExternalInterfaceHandler
        // with an empty string; these purchases are not consumed here.
        if (purchase.productId == allSkus[0])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[1])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[2])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[3])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else
        {
            // Coin packs and any productId not matched above go here; their reward runs later in
            // consumePurchaseSucceededEvent.
            GoogleIAB.consumeProduct(purchase.productId);
        }
    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Re-querying after a failure lets queryInventorySucceededEvent consume any purchase that
        // is still owned.
        GoogleIAB.queryInventory(allSkus);
    }

    void queryInventoryFailedEvent(string error)
    {
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        storeProducts = skus;
        // Every owned purchase returned is consumed, unlock SKUs included; a successful consume of
        // indexes 0 to 3 matches no branch in consumePurchaseSucceededEvent.
        foreach (GooglePurchase p in purchases)
        {
            Debug.Log("Renlatia found owned Item Warning..###" + p.productId);
            GoogleIAB.consumeProduct(p.productId);
        }
        foreach (GoogleSkuInfo currSku in skus)
        {
            // The PlayerPrefs key is the full SKU string, and the value is the store's price text
            // for that SKU.
            PlayerPrefs.SetString(currSku.productId, currSku.price);
            Debug.Log("-- Found items prices " + PlayerPrefs.GetString(currSku.productId) + " " + currSku.productId);
        }
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        // Only indexes 4 to 9 are matched; a consumed id outside those falls through with no
        // effect.
        if (purchase.productId == allSkus[4])
        {
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }
        else if (purchase.productId == allSkus[5])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[6])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[7])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[8])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");

            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
        else if (purchase.productId == allSkus[9])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");

            ExternalInterfaceHandler.Instance.OnReturn(string.Empty);
        }
    }

    void consumePurchaseFailedEvent(string error)
    {
        // Only logs; the purchase stays owned until a later inventory query tries to consume it
        // again.
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}
