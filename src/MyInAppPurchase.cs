/*
 * Sells four store products through the GSSAndroidInApp purchase API and credits the player's
 * saved balances when a purchase reports back. Each buy method passes one product id and this
 * component to PurchaseItem, which later calls PurchaseSuccessful or PurchaseFailed on it. On
 * success the matching id adds fixed amounts to counters stored through MyPrefs. It then refreshes
 * the gameplay manager only in the gameplay scene, and the shop's coin label only when a shop is
 * assigned.
 */
using UnityEngine;

public class MyInAppPurchase : MonoBehaviour, GSSAndroidInApp.IinAppPurchaseEvents
{
    private bool purchaseSuccess;
    /// <summary>
    /// Only used when the active scene's name equals MyConstants.GAMEPLAY, so other scenes can
    /// leave it unassigned.
    /// </summary>
    public GamePlayManager gp_Manager;
    public ShopManager shopManager;

    /// <summary>
    /// PurchaseSuccessful compares the returned sku against these exact strings, so a sku matching
    /// none of them credits nothing and only logs.
    /// </summary>
    private string coinsPack1 = "com.bravavo.thanksgiving.store.cashiergames.manager.1000coins";
    private string coinsPack2 = "com.bravavo.thanksgiving.store.cashiergames.manager.2200coins";
    private string coinsPack3 = "com.bravavo.thanksgiving.store.cashiergames.manager.4000coins";
    private string specialPackage = "com.bravavo.thanksgiving.store.cashiergames.manager.special";

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CoinsPack1()
    {
        // Passing this makes this component the receiver of the success or failure callback for
        // the purchase.
        GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem(coinsPack1, this);
    }
    public void CoinsPack2()
    {
        GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem(coinsPack2, this);
    }
    public void CoinsPack3()
    {
        GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem(coinsPack3, this);
    }
    public void SpecialPackage()
    {
        GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem(specialPackage, this);
    }

    public void PurchaseSuccessful(string sku)
    {
        purchaseSuccess = true;

        // The ids are distinct, so at most one of these independent checks matches a given sku.
        if (sku == coinsPack1)
        {
            // Reads the saved count and writes back the sum; for example a saved 250 becomes 1250.
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) + 1000);
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_CoinsCount();
            }
            // Unity's object test is false when no shop is assigned or it has been destroyed,
            // which skips the label update.
            if (shopManager)
            {
                shopManager.coinsCount.text = string.Empty + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            }
        }
        if (sku == coinsPack2)
        {
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) + 2200);
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_CoinsCount();
            }
            if (shopManager)
            {
                shopManager.coinsCount.text = string.Empty + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            }
        }
        if (sku == coinsPack3)
        {
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) + 4000);
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_CoinsCount();
            }
            if (shopManager)
            {
                shopManager.coinsCount.text = string.Empty + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            }
        }
        if (sku == specialPackage)
        {
            // The special package grants 30 baskets, 5 robots, 10 candies and 500 coins in one
            // success.
            MyPrefs.SetInt(MyConstants.MYCURRENT_BASKETSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_BASKETSCOUNT) + 30);
            MyPrefs.SetInt(MyConstants.MYCURRENT_ROBOTSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_ROBOTSCOUNT) + 5);
            MyPrefs.SetInt(MyConstants.MYCURRENT_CANDIESCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_CANDIESCOUNT) + 10);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) + 500);

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_BasketsCount();
                gp_Manager.CheckPrefs_CandiesCount();
                gp_Manager.CheckPrefs_RobotsCount();
                gp_Manager.CheckPrefs_CoinsCount();
            }
            if (shopManager)
            {
                shopManager.coinsCount.text = string.Empty + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            }
        }

        Debug.Log("Purchase Success with SKU::" + sku);
    }

    /// <summary>
    /// Balances stay unchanged on failure or cancellation; only the sku is logged.
    /// </summary>
    public void PurchaseFailed(string sku)
    {
        Debug.Log("Purchase Cancelled with SKU::" + sku);
    }
}
