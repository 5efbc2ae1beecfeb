/*
 * Holds flags for calculator buttons, items and customers. The cal_ flags and most item_ flags are
 * static, so one value is shared by every instance and by any class that reads them.
 * item_isRequired, item_isAvailable and the customer_ flags belong to each component.
 */
using UnityEngine;

public class GamePlaySupportScript : MonoBehaviour {

	public static bool cal_addButtonPressed;
	public static bool cal_totalButtonPressed = false;
	public static bool cal_equalButtonPressed;
	public static bool cal_clearButtonPressed;
	public static bool cal_dotButtonPressed;

	public bool item_isRequired;
	public static bool item_isOnMachine;
	public static bool item_isServedToCustomer;
	public static bool item_canServeANewItem;
	public static bool item_allServedToCustomer;
	public bool item_isAvailable = true;
	public bool customer_isDoneBuying;
	public bool customer_isLeaving;
	public bool customer_isOnPositionToBuy;
	public bool customer_anItemServed;
	
	public void CustomerIsNotBuyingBools ()
	{
	}

	public void CustomerIsBuyingBools ()
	{
	}

	public void ResetCustomerBools ()
	{
	}

	public void InitCustomerBools ()
	{
	}

}
