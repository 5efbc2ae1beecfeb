/*
 * Runs the store screen. Coin packs and the special package go to MyInAppPurchase, while basket,
 * robot and candy power-ups and the three machine upgrades are paid for from the coin balance held
 * in MyPrefs. Each coin purchase checks the balance, writes the new values and refreshes the
 * coinsCount label. In the gameplay scene it also has gp_Manager and levelPopUpsManager re-read
 * what changed. If the balance is too low, coinsRequiredPopUp opens and the coins tab is brought
 * forward. A completed rewarded video sets the static isRewarded flag, and RewardVideoCoins then
 * pays 50 coins once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopManager : Singleton<ShopManager>
{
    /// <summary>
    /// Its ChangeMenu is called on every failed coin purchase to bring the coins section to the
    /// front.
    /// </summary>
    public ShopMenuButton coinsMenuButton;
    public GameObject coinsRequiredPopUp;

    /// <summary>
    /// Only touched when the active scene name equals MyConstants.GAMEPLAY; in other scenes the
    /// upgrade methods change stored values only.
    /// </summary>
    public GamePlayManager gp_Manager;
    public LevelPopUpsManager levelPopUpsManager;
    public MyInAppPurchase myInAppPurchase;

    /// <summary>
    /// Each machine upgrade is a one-time purchase: its button is disabled in Start when the
    /// matching flag is already set, and right after a successful buy.
    /// </summary>
    public Button weightMachineUpgradeButton;
    public Button creditCardMachineUpgradeButton;
    public Button NFCMachineUpgradeButton;

    public Text coinsCount;

    public Text bonusCoinsText1;
    public Text bonusCoinsText2;

    public GameObject specialOfferPopUp;
    public GameObject storePopUp;
    public PopUps myPopUpScript;
    public SelectionPopUpsManager selectionScript;

    /// <summary>
    /// Static, so it is shared by every ShopManager; set only in onRewardedVideoAdCompleted and
    /// cleared the moment RewardVideoCoins pays out.
    /// </summary>
    public static bool isRewarded;

    void OnEnable()
    {
        // The offer can only appear once the bool stored under KEY_ISNOT_LANDED_ONMENU_FIRST_TIME
        // is true; otherwise it is always hidden.
        if(MyPrefs.GetBool(MyConstants.KEY_ISNOT_LANDED_ONMENU_FIRST_TIME))
        {
            // Random.value lies in [0, 1], so the offer shows on roughly 30% of enables, e.g. 0.85
            // shows it and 0.4 hides it.
            if(Random.value > 0.7f)
            {
                Debug.Log("-- Special Offer --");
                specialOfferPopUp.SetActive(true);
            }
            else
            {
                specialOfferPopUp.SetActive(false);
            }            
        }
        else
        {
            specialOfferPopUp.SetActive(false);
        }
        
        // Set on every enable, not just in Start, so reopening the shop shows the current stored
        // balance.
        coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, so later state changes come from the upgrade methods setting
        // interactable themselves.
        weightMachineUpgradeButton.interactable = !MyPrefs.GetBool(MyConstants.IS_WEIGHTMACHINE_UPGRADED);
        creditCardMachineUpgradeButton.interactable = !MyPrefs.GetBool(MyConstants.IS_CREDITCARDMACHINE_AVAILABLE);
        NFCMachineUpgradeButton.interactable = !MyPrefs.GetBool(MyConstants.IS_NFCMACHINE_AVAILABLE);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only plays the sound and hands off to MyInAppPurchase; no coins are added in this class.
    /// </summary>
    public void CoinsPack1()
    {
        Debug.Log("-- CoinsPack - 1 --");

        if(SoundController._soundController)
        {
            SoundController._soundController.Play_StorePurchase();
        }

        myInAppPurchase.CoinsPack1();
    }

    public void CoinsPack2()
    {
        Debug.Log("-- CoinsPack - 2 --");
        if (SoundController._soundController)
        {
            SoundController._soundController.Play_StorePurchase();
        }
        myInAppPurchase.CoinsPack2();
    }

    public void CoinsPack3()
    {
        Debug.Log("-- CoinsPack - 3 --");
        if (SoundController._soundController)
        {
            SoundController._soundController.Play_StorePurchase();
        }
        myInAppPurchase.CoinsPack3();
    }

    /// <summary>
    /// amount is the coin price supplied by the caller; an equal balance passes, e.g. 100 coins
    /// with amount 100 gives one more basket and leaves 0 coins.
    /// </summary>
    public void BasketUpgrade(int amount)
    {
        if(MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) >= amount)
        {
            Debug.Log("-- BasketUpgrade --");
            if (SoundController._soundController)
            {
                SoundController._soundController.Play_PowerUpsUpgrade();
            }
            // Both the count and the balance are written through MyPrefs, and the label then
            // re-reads the stored balance rather than a local value.
            MyPrefs.SetInt(MyConstants.MYCURRENT_BASKETSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_BASKETSCOUNT) + 1);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) - amount);
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);

            // Gameplay objects keep their own copies, so the CheckPrefs calls reload them from
            // MyPrefs after the purchase.
            if(SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_BasketsCount();
                gp_Manager.CheckPrefs_CoinsCount();
                // Uses the count gp_Manager just reloaded, so CheckPrefs_BasketsCount has to run
                // before this line.
                levelPopUpsManager.SetBasketsCountTextAtLevelStart(gp_Manager.myCurrentBasketsCount);

                // Closes the basket-required prompt only when it is open and the new count meets
                // the level's requirement; SendMessage calls DisablePopUpFunction by name on that
                // object's components.
                if(gp_Manager.myCurrentBasketsCount >= gp_Manager.requiredBasketsForThisLevel && levelPopUpsManager.basketRequiredPopUp.activeSelf)
                {
                    levelPopUpsManager.basketRequiredPopUp.SendMessage("DisablePopUpFunction");
                }
            }
        }
        else
        {
            // Nothing is deducted or stored on this path; the player is pointed to the coins
            // section instead.
            coinsRequiredPopUp.SetActive(true);
            coinsMenuButton.ChangeMenu();
        }
    }

    /// <summary>
    /// Follows the same flow as BasketUpgrade for the robot count, with no prompt to close.
    /// </summary>
    public void RobotUpgrade(int amount)
    {
        if (MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) >= amount)
        {
            Debug.Log("-- RobotUpgrade --");
            if (SoundController._soundController)
            {
                SoundController._soundController.Play_PowerUpsUpgrade();
            }
            MyPrefs.SetInt(MyConstants.MYCURRENT_ROBOTSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_ROBOTSCOUNT) + 1);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) - amount);
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);

            if (SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_RobotsCount();
                gp_Manager.CheckPrefs_CoinsCount();
                levelPopUpsManager.SetRobotsCountTextAtLevelStart(gp_Manager.myCurrentRobotsCount);
            }
        }
        else
        {
            coinsRequiredPopUp.SetActive(true);
            coinsMenuButton.ChangeMenu();
        }
    }
    /// <summary>
    /// Follows the same flow as BasketUpgrade for the candy count.
    /// </summary>
    public void CandiesUpgrade(int amount)
    {
        if (MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) >= amount)
        {
            Debug.Log("-- CandiesUpgrade --");
            if (SoundController._soundController)
            {
                SoundController._soundController.Play_PowerUpsUpgrade();
            }
            MyPrefs.SetInt(MyConstants.MYCURRENT_CANDIESCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_CANDIESCOUNT) + 1);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) - amount);
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);

            if (SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_CandiesCount();
                gp_Manager.CheckPrefs_CoinsCount();
                levelPopUpsManager.SetCandiesCountAtLevelStart(gp_Manager.myCurrentCandiesCount);
            }
        }
        else
        {
            coinsRequiredPopUp.SetActive(true);
            coinsMenuButton.ChangeMenu();
        }
    }

    /// <summary>
    /// Sets a flag instead of raising a count, and disables the button so the upgrade can't be
    /// bought again from this screen.
    /// </summary>
    public void WeightMachineUpgrade(int amount)
    {
        if (MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) >= amount)
        {
            Debug.Log("-- WeightMachineUpgrade --");
            if (SoundController._soundController)
            {
                SoundController._soundController.Play_MachineUpgrade();
            }
            MyPrefs.SetBool(MyConstants.IS_WEIGHTMACHINE_UPGRADED, true);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) - amount);
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            weightMachineUpgradeButton.interactable = false;

            if (SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_WeightMachineUpgrade();
                gp_Manager.CheckPrefs_CoinsCount();
            }
        }
        else
        {
            coinsRequiredPopUp.SetActive(true);
            coinsMenuButton.ChangeMenu();
        }
    }
    public void CreditCardMachineUpgrade(int amount)
    {
        if (MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) >= amount)
        {
            Debug.Log("-- CreditCardMachineUpgrade --");
            if (SoundController._soundController)
            {
                SoundController._soundController.Play_MachineUpgrade();
            }
            MyPrefs.SetBool(MyConstants.IS_CREDITCARDMACHINE_AVAILABLE, true);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) - amount);
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            creditCardMachineUpgradeButton.interactable = false;

            // The Unity object check skips this when selectionScript isn't assigned; otherwise its
            // credit card machine prompt is closed after the purchase.
            if(selectionScript)
            {
                selectionScript.creditCardMachinePopUp.SendMessage("DisablePopUpFunction");
            }

            if (SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_CreditCardMachine();
                gp_Manager.CheckPrefs_CoinsCount();
            }
        }
        else
        {
            coinsRequiredPopUp.SetActive(true);
            coinsMenuButton.ChangeMenu();
        }
    }

    /// <summary>
    /// Mirrors CreditCardMachineUpgrade with the NFC flag, button and prompt.
    /// </summary>
    public void NFCMachineUpgrade(int amount)
    {
        if (MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) >= amount)
        {
            Debug.Log("-- NFCMachineUpgrade --");
            if (SoundController._soundController)
            {
                SoundController._soundController.Play_MachineUpgrade();
            }
            MyPrefs.SetBool(MyConstants.IS_NFCMACHINE_AVAILABLE, true);
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) - amount);
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);
            NFCMachineUpgradeButton.interactable = false;

            if (selectionScript)
            {
                selectionScript.NFCMachinepopUp.SendMessage("DisablePopUpFunction");
            }

            if (SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_NFCMachine();
                gp_Manager.CheckPrefs_CoinsCount();
            }
        }
        else
        {
            coinsRequiredPopUp.SetActive(true);
            coinsMenuButton.ChangeMenu();
        }
    }

    /// <summary>
    /// Only asks AdsController to show the ad; the coins are granted in onRewardedVideoAdCompleted
    /// instead.
    /// </summary>
    public void CoinsRewardedVideo()
    {
        Debug.Log("-- Coins Rewarded Video --");
        if(AdsController._ads)
        {
            AdsController._ads.SHOW_REWARDED();
        }
    }

    /// <summary>
    /// The flag must be set first because RewardVideoCoins pays nothing while isRewarded is false.
    /// </summary>
    public void onRewardedVideoAdCompleted()
    {
        Debug.Log("Rewarded Video Ad Shown...User shall be reawarded Here.");
        isRewarded = true;
        RewardVideoCoins();
    }

    public void RewardVideoCoins()
    {
        if(isRewarded)
        {
            // Cleared before paying, so repeated calls grant the 50 coins only once per completed
            // ad.
            isRewarded = false;
            Debug.Log("Scene Name -- " + SceneManager.GetActiveScene().name);

            // Adds a fixed 50 coins; for example, a balance of 120 becomes 170.
            MyPrefs.SetInt(MyConstants.MYCURRENT_COINSCOUNT, MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT) + 50);

            bonusCoinsText1.text = "+" + 50;
            bonusCoinsText2.text = "+" + 50;

            Debug.Log("mera parent -- " + bonusCoinsText1.transform.parent.name);
            bonusCoinsText1.gameObject.SetActive(true);
            // ResetToBeginning before PlayForward makes the scale tween replay from its start on
            // each reward, even if it had already finished.
            bonusCoinsText1.gameObject.GetComponent<TweenScale>().ResetToBeginning();
            bonusCoinsText1.gameObject.GetComponent<TweenScale>().PlayForward();
                
            coinsCount.text = "" + MyPrefs.GetInt(MyConstants.MYCURRENT_COINSCOUNT);

            // The gameplay manager reloads the balance only in the gameplay scene, as in the
            // upgrade methods.
            if (SceneManager.GetActiveScene().name == MyConstants.GAMEPLAY)
            {
                gp_Manager.CheckPrefs_CoinsCount();
            }

            Debug.Log("Rewarded Video Ad Shown...User shall be reawarded Here.");
        }
    }

    public void SpecialPackage()
    {
        Debug.Log("-- SpecialPackage --");
        if (SoundController._soundController)
        {
            SoundController._soundController.Play_StorePurchase();
        }
        myInAppPurchase.SpecialPackage();
    }

    /// <summary>
    /// Closes the store through the PopUps component rather than deactivating the object directly.
    /// </summary>
    public void CrossButton()
    {
        myPopUpScript.DisablePopUpFunction();
    }
}
