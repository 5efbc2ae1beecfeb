/*
 * Checks the store in both scenes through commands: power-ups and machine upgrades paid in coins
 * at the price given as the command's argument, coin packs that depend on the billing answer that
 * SceneTest resets to unpaid, the rewarded-video bonus, the special offer and its saved menu flag,
 * and tab switching and closing. Coins reads the saved count, so each check covers what was stored
 * as well as the counters on screen. Machine upgrades are also checked after a reload to show they
 * are saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The store's purchases, offers and tabs, in both scenes.
/// </summary>
public class StoreTests : SceneTest
{
	[Fact]
	public void PowerUpIsBoughtWithEnoughCoinsAndRefusedWithout ()
	{
		// 250 coins pay for the 100 robot, leaving 150 on every counter.
		MyPrefs.SetInt (MyConstants.MYCURRENT_COINSCOUNT, 250);
		Run ("load GamePlayNew", "click Store SetActive true", "click PowerUpsTab ChangeMenu", "click Store RobotUpgrade 100");
		Assert.Equal (150, Coins);
		Assert.Equal (1, Get<GamePlayManager> ("GamePlayManager").myCurrentRobotsCount);
		Assert.Equal ("1", Get<Text> ("RobotsCount").text);
		Assert.Equal ("150", Get<Text> ("CoinsCount").text);
		Assert.Equal ("150", Get<Text> ("StoreCoinsCount").text);

		// 150 coins do not cover 200 candies: nothing is spent or granted, CoinsRequiredPopUp
		// opens and the store switches to its coins tab.
		Run ("click Store CandiesUpgrade 200");
		Assert.Equal (150, Coins);
		Assert.Equal (0, MyPrefs.GetInt (MyConstants.MYCURRENT_CANDIESCOUNT));
		Assert.True (Shown ("CoinsRequiredPopUp"));
		Assert.True (Shown ("CoinsTabOn"));
		Assert.False (Shown ("PowerUpsTabOn"));
	}

	[Fact]
	public void MachineUpgradeIsBoughtOnceAndStaysBought ()
	{
		MyPrefs.SetInt (MyConstants.MYCURRENT_COINSCOUNT, 1000);
		// The repeated weight upgrade is ignored: 1000 - 300 - 400 leaves 300. Buying the
		// credit-card machine also shows it and closes its open pop-up.
		Run ("load GamePlayNew", "click CreditCardMachinePopUp SetActive true", "click Store SetActive true",
			"click WeightMachineUpgradeButton WeightMachineUpgrade 300", "click WeightMachineUpgradeButton WeightMachineUpgrade 300",
			"click CreditCardMachineUpgradeButton CreditCardMachineUpgrade 400", "wait 0.6");
		Assert.Equal (300, Coins);
		Assert.False (Get<Button> ("WeightMachineUpgradeButton").interactable);
		Assert.True (Shown ("UpgradedWeightMachine"));
		Assert.True (Shown ("CreditCardMachine"));
		Assert.False (Shown ("CreditCardMachinePopUp"));

		// After a reload both bought buttons stay disabled and the credit-card machine is shown,
		// while the unbought NFC button is still enabled.
		Run ("load GamePlayNew", "click Store SetActive true");
		Assert.False (Get<Button> ("WeightMachineUpgradeButton").interactable);
		Assert.False (Get<Button> ("CreditCardMachineUpgradeButton").interactable);
		Assert.True (Get<Button> ("NFCMachineUpgradeButton").interactable);
		Assert.True (Shown ("CreditCardMachine"));
	}

	[Fact]
	public void BasketBoughtWhileRequiredClosesThePopUp ()
	{
		MyPrefs.SetInt (MyConstants.MYCURRENT_COINSCOUNT, 100);
		// With no saved baskets the required pop-up is open; buying one for exactly 100 coins
		// leaves 0 and closes it.
		Run ("load GamePlayNew", "wait 0.6", "click Store SetActive true", "click Store BasketUpgrade 100", "wait 0.6");
		Assert.Equal (0, Coins);
		Assert.Equal ("1", Get<Text> ("BasketsCount").text);
		Assert.False (Shown ("BasketRequiredPopUp"));
	}

	[Fact]
	public void CoinPacksAreGrantedOnlyWhenPaid ()
	{
		// While billing answers unpaid, the pack logs Purchase Cancelled and grants nothing.
		string log = Run ("load GamePlayNew", "click Store SetActive true", "click Store CoinsPack1");
		Assert.Contains ("Purchase Cancelled", log);
		Assert.Equal (0, Coins);

		GSSAndroidInApp.AndroidInAppPurchases.answerPaid = true;
		// Once paid, CoinsPack2 and the special package together give 2700 coins, 30 baskets, 5
		// robots and 10 candies, and the offer pop-up closes.
		Run ("click Store CoinsPack2", "click SpecialOfferPopUp SetActive true", "click SpecialOfferPopUp SpecialPackage", "wait 0.6");
		Assert.Equal (2700, Coins);
		Assert.Equal ("2700", Get<Text> ("CoinsCount").text);
		Assert.Equal ("2700", Get<Text> ("StoreCoinsCount").text);
		GamePlayManager gp = Get<GamePlayManager> ("GamePlayManager");
		Assert.Equal (new[] { 30, 5, 10 }, new[] { gp.myCurrentBasketsCount, gp.myCurrentRobotsCount, gp.myCurrentCandiesCount });
		Assert.False (Shown ("SpecialOfferPopUp"));
	}

	[Fact]
	public void WatchedRewardedVideoAddsFiftyCoinsOnce ()
	{
		// The video grants 50 coins and a "+50" text scaled up to 1; calling RewardVideoCoins
		// again directly must not grant more.
		Run ("load MainMenu", "click Store SetActive true", "click Store CoinsRewardedVideo", "wait 0.6");
		Assert.Equal (50, Coins);
		Assert.Equal ("50", Get<Text> ("StoreCoinsCount").text);
		Assert.Equal ("+50", Get<Text> ("BonusCoinsText1").text);
		Assert.Equal (1f, Commands.Find ("BonusCoinsText1").transform.localScale.x);
		Run ("click Store RewardVideoCoins");
		Assert.Equal (50, Coins);
	}

	[Fact]
	public void OpeningTheStoreRefreshesCoinsAndOffersOnlyAfterTheMenuFlag ()
	{
		Run ("load MainMenu");
		// Coins saved after the load appear in the store's counter on opening.
		MyPrefs.SetInt (MyConstants.MYCURRENT_COINSCOUNT, 70);
		Assert.False (OfferedInTwentyOpenings ());
		Assert.Equal ("70", Get<Text> ("StoreCoinsCount").text);
		// Twenty openings are tried because one opening need not show the offer; with the menu
		// flag saved, at least one must.
		MyPrefs.SetBool (MyConstants.KEY_ISNOT_LANDED_ONMENU_FIRST_TIME, true);
		Assert.True (OfferedInTwentyOpenings ());
	}

	static bool OfferedInTwentyOpenings ()
	{
		bool offered = false;
		for (int i = 0; i < 20; i++)
		{
			Run ("click Store SetActive true");
			offered |= Shown ("SpecialOfferPopUp");
			// Closing with the cross and waiting 0.6 s leaves the store hidden, so the next
			// SetActive is a fresh opening.
			Run ("click Store CrossButton", "wait 0.6");
		}
		return offered;
	}

	[Fact]
	public void TabsSwitchAndCrossButtonsClose ()
	{
		// Switching to power-ups shows its on-image, hides the coins one, swaps the off-images and
		// moves PowerUpsItems to the last sibling of StorePanel.
		Run ("load MainMenu", "click Store SetActive true", "click PowerUpsTab ChangeMenu");
		Assert.True (Shown ("PowerUpsTabOn"));
		Assert.False (Shown ("CoinsTabOn"));
		Assert.True (Get<Image> ("CoinsTabOff").enabled);
		Assert.False (Get<Image> ("PowerUpsTabOff").enabled);
		Assert.Equal ("PowerUpsItems", Children ("StorePanel").Last ().name);
		// A pack click plays storePurchaseClip even while billing answers unpaid.
		Run ("click Store CoinsPack1");
		Assert.Equal ("storePurchaseClip", Get<AudioSource> ("SoundController").clip.name);

		// Each cross button hides its panel after a 0.6-second close, and closing the store leaves
		// the game active.
		Run ("click SpecialOfferPopUp SetActive true", "wait 0.6", "click SpecialOfferPopUp CrossButton", "wait 0.6");
		Assert.False (Shown ("SpecialOfferPopUp"));
		Run ("click Store CrossButton", "wait 0.6");
		Assert.False (Shown ("Store"));
		Assert.True (GamePlayManager.isGameActive);
	}
}
