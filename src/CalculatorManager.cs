using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The till's calculator. The player types each item's price and adds it to the running sum; the
/// total button lights once the order is served and ends the round. It takes input only while
/// enabled, from the round's first item on the scale.
/// </summary>
public class CalculatorManager : MonoBehaviour {

	public static bool valueAdded;
	public static bool canTotal;

	public GamePlayManager gp_Manager;
	public Text display;
	public Button totalButton;

	string typedValue = "";
	float sum;

	public void PressDigit (int digit)
	{
		if (enabled)
		{
			ShowTypedValue (typedValue + digit);
		}
	}

	public void PressDot ()
	{
		if (enabled && !GamePlaySupportScript.cal_dotButtonPressed)
		{
			GamePlaySupportScript.cal_dotButtonPressed = true;
			ShowTypedValue (typedValue + ".");
		}
	}

	public void PressClear ()
	{
		GamePlaySupportScript.cal_dotButtonPressed = false;
		ShowTypedValue ("");
	}

	/// <summary>
	/// Adds the typed amount for the item on the scale, once per item.
	/// </summary>
	public void PressAdd ()
	{
		float value;
		if (enabled && ItemOnMachineScript.itemIsOnMachine && !valueAdded && float.TryParse (typedValue, out value))
		{
			sum += value;
			PressClear ();
			display.text = "" + sum;
			valueAdded = true;
			gp_Manager.EnableHandHint ();
		}
	}

	public void EnableTotalButton ()
	{
		totalButton.interactable = true;
	}

	/// <summary>
	/// Shows the sum and ends the round; the calculator waits for the next order's first item.
	/// </summary>
	public void Total ()
	{
		if (canTotal)
		{
			display.text = "Total " + sum;
			sum = 0f;
			typedValue = "";
			GamePlaySupportScript.cal_dotButtonPressed = false;
			canTotal = false;
			totalButton.interactable = false;
			enabled = false;
			gp_Manager.NextOrder ();
		}
	}

	void ShowTypedValue (string value)
	{
		typedValue = value;
		display.text = typedValue == "" ? "0" : typedValue;
	}
}
