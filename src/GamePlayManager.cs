using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Runs a level: loads the saved counts and machines, starts each customer's order and follows it
/// from table to basket, and shows the hints in turn.
/// </summary>
public class GamePlayManager : MonoBehaviour {

	public static bool isServing;
	public static bool isGameActive = true;
	public static bool playButtonClicked;

	public CustomerScript customerScript;
	public TableItem[] tableItems;
	public OrderPopUp orderPopUp;
	public ItemOnMachineScript itemOnMachine;
	public CalculatorManager calculatorManager;
	public LevelPopUpsManager levelPopUpsManager;

	public GameObject calculatorHint;
	public GameObject handHint;

	public Text coinsCountText;
	public GameObject upgradedWeightMachine;
	public GameObject creditCardMachine;
	public GameObject NFCMachine;

	public int myCurrentBasketsCount;
	public int myCurrentRobotsCount;
	public int myCurrentCandiesCount;
	public int requiredBasketsForThisLevel;

	// The table items of the current order, in the order pop-up's order.
	List<TableItem> orderedItems = new List<TableItem> ();
	bool isHintAvailable = true;

	void Start ()
	{
		// Static flags outlive a scene, so a level always starts from an empty scale.
		isServing = false;
		isGameActive = true;
		ItemOnMachineScript.itemIsOnMachine = false;
		CalculatorManager.valueAdded = false;
		CalculatorManager.canTotal = false;

		CheckPrefs_CoinsCount ();
		CheckPrefs_BasketsCount ();
		CheckPrefs_RobotsCount ();
		CheckPrefs_CandiesCount ();
		CheckPrefs_WeightMachineUpgrade ();
		CheckPrefs_CreditCardMachine ();
		CheckPrefs_NFCMachine ();

		levelPopUpsManager.SetBasketsCountTextAtLevelStart (myCurrentBasketsCount);
		levelPopUpsManager.SetRobotsCountTextAtLevelStart (myCurrentRobotsCount);
		levelPopUpsManager.SetCandiesCountAtLevelStart (myCurrentCandiesCount);
		if (myCurrentBasketsCount < requiredBasketsForThisLevel)
		{
			levelPopUpsManager.basketRequiredPopUp.SetActive (true);
		}

		StartOrder ();
	}

	/// <summary>
	/// Picks 1 to maxItemsCanOrder different table items, marks each required and lists it in the
	/// order pop-up.
	/// </summary>
	void StartOrder ()
	{
		List<TableItem> choices = new List<TableItem> (tableItems);
		int count = Random.Range (1, orderPopUp.maxItemsCanOrder + 1);

		for (int i = 0; i < count && choices.Count > 0; i++)
		{
			TableItem item = choices [Random.Range (0, choices.Count)];
			choices.Remove (item);
			item.isItemRequired = true;
			orderedItems.Add (item);

			GameObject orderItem = new GameObject (item.name + "InOrder");
			orderItem.AddComponent<SpriteRenderer> ().sprite = item.itemSpriteInOrderPopUp;
			orderPopUp.AddOrderItem (orderItem);
		}
		orderPopUp.ArrangeOrderItems ();
	}

	/// <summary>
	/// After the total: empties the basket, re-arms the scale and starts the next order.
	/// </summary>
	public void NextOrder ()
	{
		itemOnMachine.ClearBasketItemsListFunction ();
		itemOnMachine.ResetItemOnMachine ();
		StartOrder ();
	}

	public void ItemServed (int _category, int _item)
	{
		for (int i = 0; i < orderedItems.Count; i++)
		{
			if (orderedItems [i].myCategoryID == _category && orderedItems [i].myItemID == _item)
			{
				orderedItems.RemoveAt (i);
				orderPopUp.RemoveOrderItemAtIndex (i);
				return;
			}
		}
	}

	public void EnableCalculator ()
	{
		calculatorManager.enabled = true;
	}

	/// <summary>
	/// While hints are off, none shows and a showing one hides.
	/// </summary>
	public void IsGameHintAvailable (bool _isAvailable)
	{
		isHintAvailable = _isAvailable;
		if (!isHintAvailable)
		{
			calculatorHint.SetActive (false);
			handHint.SetActive (false);
		}
	}

	public void EnableFirstHintOnCalculator ()
	{
		calculatorHint.SetActive (isHintAvailable);
	}

	public void EnableHandHint ()
	{
		calculatorHint.SetActive (false);
		handHint.SetActive (isHintAvailable);
	}

	public void DisableHandHint ()
	{
		handHint.SetActive (false);
	}

	public void CheckPrefs_CoinsCount ()
	{
		coinsCountText.text = "" + MyPrefs.GetInt (MyConstants.MYCURRENT_COINSCOUNT);
	}

	public void CheckPrefs_BasketsCount ()
	{
		myCurrentBasketsCount = MyPrefs.GetInt (MyConstants.MYCURRENT_BASKETSCOUNT);
	}

	public void CheckPrefs_RobotsCount ()
	{
		myCurrentRobotsCount = MyPrefs.GetInt (MyConstants.MYCURRENT_ROBOTSCOUNT);
	}

	public void CheckPrefs_CandiesCount ()
	{
		myCurrentCandiesCount = MyPrefs.GetInt (MyConstants.MYCURRENT_CANDIESCOUNT);
	}

	public void CheckPrefs_WeightMachineUpgrade ()
	{
		upgradedWeightMachine.SetActive (MyPrefs.GetBool (MyConstants.IS_WEIGHTMACHINE_UPGRADED));
	}

	public void CheckPrefs_CreditCardMachine ()
	{
		creditCardMachine.SetActive (MyPrefs.GetBool (MyConstants.IS_CREDITCARDMACHINE_AVAILABLE));
	}

	public void CheckPrefs_NFCMachine ()
	{
		NFCMachine.SetActive (MyPrefs.GetBool (MyConstants.IS_NFCMACHINE_AVAILABLE));
	}
}
