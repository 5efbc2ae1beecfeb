/*
 * Plays the GamePlayNew order loop through commands: tapping an ordered table item puts it on the
 * machine with its price, typing that price on the calculator and pressing add raises the
 * display's sum, tapping the machine item drops it into the basket, and the total button clears
 * the round and deals a new order. The helpers read the order from the Table children's
 * isItemRequired flags and type a price one character at a time. The other tests check that steps
 * taken out of turn are ignored, that hints follow the current step and the hint toggle, and that
 * the basket-required pop-up depends on the saved basket count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Serving an order from table to basket in "GamePlayNew".
/// </summary>
public class GamePlayTests : SceneTest
{
	static List<TableItem> Ordered ()
	{
		// Read afresh on each call, so after a Total it returns the new order.
		return Children ("Table").Select (g => g.GetComponent<TableItem> ()).Where (t => t.isItemRequired).ToList ();
	}

	static void TypePrice (TableItem item)
	{
		// A price of 2.5 is typed as PressDigit 2, PressDot, PressDigit 5 and then PressAdd.
		foreach (char c in item.itemPrice.ToString ())
			Run (c == '.' ? "click Calculator PressDot" : "click Calculator PressDigit " + c);
		Run ("click Calculator PressAdd");
	}

	[Fact]
	public void ARoundGoesFromTableToBasketAndTheTotalStartsTheNextOrder ()
	{
		// A saved basket keeps the basket-required pop-up closed so taps reach the table.
		MyPrefs.SetInt (MyConstants.MYCURRENT_BASKETSCOUNT, 1);
		Run ("load GamePlayNew");
		List<TableItem> order = Ordered ();
		Assert.True (order.Count >= 2);
		Assert.Equal (order.Count, Children ("OrderPopUp").Count);
		Button total = Get<Button> ("TotalButton");
		float sum = 0f;
		foreach (TableItem item in order)
		{
			// The total button stays disabled until every ordered item has reached the basket.
			Assert.False (total.interactable);
			Run ("tap " + item.name);
			Assert.Equal (item.itemSpriteOnMachine, Get<SpriteRenderer> ("ItemOnMachine").sprite);
			Assert.Equal (item.itemPrice + "$", Get<TextMesh> ("Price").text);
			TypePrice (item);
			sum += item.itemPrice;
			// The display shows the running sum, for example 1.5 and then 4 after adding 2.5.
			Assert.Equal ("" + sum, Get<Text> ("Display").text);
			// The 1.1-second wait lets the item's move into the basket finish before the last
			// basket child is checked; its sprite in the order pop-up is then hidden.
			Run ("tap ItemOnMachine", "wait 1.1");
			Assert.Equal (item.itemSpriteOnMachine, Children ("Basket").Last ().GetComponent<SpriteRenderer> ().sprite);
			Assert.DoesNotContain (Children ("OrderPopUp"), g => g.activeSelf && g.GetComponent<SpriteRenderer> ().sprite == item.itemSpriteInOrderPopUp);
		}
		Assert.Equal (order.Count, Children ("Basket").Count);
		Assert.DoesNotContain (Children ("OrderPopUp"), g => g.activeSelf);
		Assert.True (total.interactable);

		// Total prefixes the sum with "Total ", and 1.1 s later the basket is empty, a new order
		// has its pop-ups, the machine is cleared and both the total button and the calculator are
		// disabled again.
		Run ("click TotalButton Total");
		Assert.Equal ("Total " + sum, Get<Text> ("Display").text);
		Run ("wait 1.1");
		Assert.Empty (Children ("Basket"));
		Assert.NotEmpty (Ordered ());
		Assert.Equal (Ordered ().Count, Children ("OrderPopUp").Count (g => g.activeSelf));
		Assert.Null (Get<SpriteRenderer> ("ItemOnMachine").sprite);
		Assert.True (Get<ItemOnMachineScript> ("ItemOnMachine").isFirtItem);
		Assert.False (total.interactable);
		Assert.False (Get<CalculatorManager> ("Calculator").enabled);
	}

	[Fact]
	public void TapsOutOfTurnChangeNothing ()
	{
		// Before an item is on the machine the calculator ignores input and the display stays at
		// 0.
		Run ("load GamePlayNew", "click Calculator PressDigit 5", "click Calculator PressAdd");
		Assert.Equal ("0", Get<Text> ("Display").text);
		TableItem notOrdered = Children ("Table").Select (g => g.GetComponent<TableItem> ()).First (t => !t.isItemRequired);
		// Tapping an item that is not in the order leaves the machine empty.
		Run ("tap " + notOrdered.name);
		Assert.Null (Get<SpriteRenderer> ("ItemOnMachine").sprite);

		TableItem first = Ordered () [0];
		// A second tap while the first item waits on the machine does not replace it.
		Run ("tap " + first.name, "tap " + Ordered () [0].name);
		Assert.Equal (first.itemSpriteOnMachine, Get<SpriteRenderer> ("ItemOnMachine").sprite);
		// A digit typed without PressAdd leaves valueAdded false, so tapping the machine item
		// leaves it in place and the basket empty.
		Run ("click Calculator PressDigit 5", "tap ItemOnMachine", "wait 1.1");
		Assert.Equal (first.itemSpriteOnMachine, Get<SpriteRenderer> ("ItemOnMachine").sprite);
		Assert.Empty (Children ("Basket"));
		Assert.False (CalculatorManager.valueAdded);
	}

	[Fact]
	public void HintsShowInTurnAndStayHiddenWhileOff ()
	{
		Run ("load GamePlayNew");
		List<TableItem> order = Ordered ();
		// The calculator hint shows once an item is on the machine, and after its price is added
		// it gives way to the hand hint.
		Run ("tap " + order [0].name);
		Assert.True (Shown ("CalculatorHint"));
		Run ("click Calculator PressDigit 1", "click Calculator PressAdd");
		Assert.False (Shown ("CalculatorHint"));
		Assert.True (Shown ("HandHint"));

		// Turning hints off hides the current hint and shows HintOffMarker, and the next item's
		// calculator hint stays hidden as well.
		Run ("click HintButton ToggleHint");
		Assert.False (Shown ("HandHint"));
		Assert.True (Shown ("HintOffMarker"));
		Run ("tap ItemOnMachine", "tap " + order [1].name);
		Assert.False (Shown ("CalculatorHint"));

		// Turning hints back on shows the hint for the current step at once, and moving the item
		// to the basket hides it.
		Run ("click HintButton ToggleHint", "click Calculator PressDigit 1", "click Calculator PressAdd");
		Assert.False (Shown ("HintOffMarker"));
		Assert.True (Shown ("HandHint"));
		Run ("tap ItemOnMachine");
		Assert.False (Shown ("HandHint"));
	}

	[Fact]
	public void BasketRequiredPopUpShowsAtLevelStartOnlyWhenBasketsAreShort ()
	{
		// With robots but no baskets saved, the pop-up opens at load and both counters show the
		// saved values; one saved basket keeps it closed on reload.
		MyPrefs.SetInt (MyConstants.MYCURRENT_ROBOTSCOUNT, 2);
		Run ("load GamePlayNew");
		Assert.True (Shown ("BasketRequiredPopUp"));
		Assert.Equal ("0", Get<Text> ("BasketsCount").text);
		Assert.Equal ("2", Get<Text> ("RobotsCount").text);

		MyPrefs.SetInt (MyConstants.MYCURRENT_BASKETSCOUNT, 1);
		Run ("load GamePlayNew");
		Assert.False (Shown ("BasketRequiredPopUp"));
		Assert.Equal ("1", Get<Text> ("BasketsCount").text);
	}
}
