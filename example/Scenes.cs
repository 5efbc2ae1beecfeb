using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as the editor holds them: object trees with the inspector's values and references.
/// Art and clips are blank placeholders named after what they show.
/// </summary>
static class Scenes
{
	/// <summary>
	/// Builds the named scene's objects. An unknown name only logs and builds nothing.
	/// </summary>
	public static void Build (string name)
	{
		if (name == "MainMenu")
			MainMenu ();
		else if (name == MyConstants.GAMEPLAY)
			GamePlay ();
		else
			Debug.Log ("No scene named " + name);
	}

	static void MainMenu ()
	{
		// Ads are built only in the main menu. The ads test expects this same object to still be
		// active after a gameplay load, and GamePlay builds no second one.
		Add<AdsController> ("AdsController");
		SoundController sound = Add<SoundController> ("SoundController");
		// Sound effects play through the AudioSource on this same object. The tests read the clip
		// from the "SoundController" object.
		sound.sfxSource = sound.gameObject.AddComponent<AudioSource> ();
		// Every public AudioClip field gets a blank clip named after the field, so a new clip
		// field is filled with no extra line. Renaming a field changes the clip name the tests
		// compare against, for example "storePurchaseClip".
		foreach (FieldInfo field in typeof (SoundController).GetFields ())
			if (field.FieldType == typeof (AudioClip))
				field.SetValue (sound, new AudioClip { name = field.Name });
		AddFade ();

		Image character = Add<Image> ("Character");
		MainMenuCharacterAnim characterAnim = character.gameObject.AddComponent<MainMenuCharacterAnim> ();
		characterAnim.character = character;
		// The frame order matters. The animation test expects the wave frames by these names,
		// stepping 1, 2, 3, 2, 1.
		characterAnim.sprites = new[] { Art ("CharacterIdle"), Art ("CharacterWave1"), Art ("CharacterWave2"), Art ("CharacterWave3") };

		Image eyes = Add<Image> ("EyeBlink");
		eyes.sprite = Art ("ClosedEyes");
		// The closed eyes start hidden. The blink test expects to see both the shown and the
		// hidden state.
		eyes.enabled = false;
		eyes.gameObject.AddComponent<EyeBlinkCanvas> ();

		LoadingDotAnim dots = Add<LoadingDotAnim> ("LoadingDots");
		// All three dots start hidden. The dots test counts "000" among the states it sees.
		dots.GO1 = Obj ("Dot1", dots.gameObject, false);
		dots.GO2 = Obj ("Dot2", dots.gameObject, false);
		dots.GO3 = Obj ("Dot3", dots.gameObject, false);

		// The menu has no gameplay manager, level pop-ups or selection pop-ups, so the store's
		// references to them are null here.
		Store (null, null, null);
	}

	static void GamePlay ()
	{
		AddFade ();
		GamePlayManager gp = Add<GamePlayManager> ("GamePlayManager");
		gp.requiredBasketsForThisLevel = 1;
		gp.coinsCountText = Add<Text> ("CoinsCount");
		gp.customerScript = Add<CustomerScript> ("Customer");
		// The basket is a child of the customer. The tests count served items as the basket's
		// children.
		gp.customerScript.myBasket = Obj ("Basket", gp.customerScript.gameObject);
		gp.customerScript.transform.localPosition = new Vector3 (0f, 3f, 0f);
		Add<GamePlaySupportScript> ("GamePlaySupport");

		WeightMachineScript scale = Add<WeightMachineScript> ("WeightMachine");
		scale.gameManager = gp;
		scale.machineBase = Obj ("MachineBase", scale.gameObject);
		scale.yPositionForBase = -0.1f;
		ItemOnMachineScript onScale = Add<ItemOnMachineScript> ("ItemOnMachine", scale.gameObject);
		// The scale and ItemOnMachine share this renderer. The tests read the sprite on the scale
		// from "ItemOnMachine".
		scale.itemOnMachineSpriteRenderer = onScale.gameObject.AddComponent<SpriteRenderer> ();
		onScale.gp_Manager = gp;
		onScale.weightMachine = scale;
		onScale.basketItemsList = new List<GameObject> ();
		// Four slots for items on the scale: two side by side at each of two heights.
		onScale.basketItemsPositionsList = new[] { new Vector3 (-0.3f, 0f, 0f), new Vector3 (0.3f, 0f, 0f), new Vector3 (-0.3f, 0.3f, 0f), new Vector3 (0.3f, 0.3f, 0f) };
		onScale.centrePositionForBasketItem = new Vector3 (0f, 1.5f, 0f);
		onScale.sortingLayerForBasketItem = "MainGamePlay";
		onScale.sortingOrderForBasketItem = 5;
		gp.itemOnMachine = onScale;
		TextMeshScript price = Add<TextMeshScript> ("Price", scale.gameObject);
		// One TextMesh serves both the price script and the scale's cost text.
		price.textMesh = scale.itemCostTextMesh = price.gameObject.AddComponent<TextMesh> ();
		// TextMesh draws through a MeshRenderer. The test reads the sorting layer "MainGamePlay"
		// and order 3 from this renderer.
		price.gameObject.AddComponent<MeshRenderer> ();
		price.sortingLayerName = "MainGamePlay";
		price.sortingOrder = 3;
		gp.upgradedWeightMachine = Obj ("UpgradedWeightMachine", scale.gameObject, false);
		gp.creditCardMachine = Obj ("CreditCardMachine", null, false);
		gp.NFCMachine = Obj ("NFCMachine", null, false);

		CalculatorManager calculator = Add<CalculatorManager> ("Calculator");
		// The calculator starts disabled, and a finished round must leave it disabled again. The
		// display starts at "0", and the total stays locked until every ordered item is served.
		calculator.enabled = false;
		calculator.gp_Manager = gp;
		calculator.display = Add<Text> ("Display", calculator.gameObject);
		calculator.display.text = "0";
		calculator.totalButton = Add<Button> ("TotalButton", calculator.gameObject);
		calculator.totalButton.interactable = false;
		gp.calculatorManager = calculator;

		// The order pop-up is active from the start and does not pause the game.
		OrderPopUp order = PopUp ("OrderPopUp", null, true, false).gameObject.AddComponent<OrderPopUp> ();
		order.itemsToBuy = new List<GameObject> ();
		order.maxItemsCanOrder = 3;
		order.itemsOffset = 1f;
		order.calculatorManagger = calculator;
		gp.orderPopUp = order;

		// names and prices are parallel arrays. The loop runs over names.Length, so a shorter
		// prices array throws IndexOutOfRangeException.
		string[] names = { "Apple", "Banana", "Milk", "Bread" };
		float[] prices = { 2.5f, 1.25f, 3f, 2f };
		GameObject table = Obj ("Table");
		gp.tableItems = new TableItem [names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			TableItem item = gp.tableItems [i] = Add<TableItem> (names [i], table);
			// x = i - 1.5 spaces the four items at -1.5, -0.5, 0.5 and 1.5, centred on the table,
			// with y at -2.
			item.transform.localPosition = new Vector3 (i - 1.5f, -2f, 0f);
			item.gameObject.AddComponent<SpriteRenderer> ().sprite = item.itemSpriteOnTable = Art (names [i]);
			// Each item needs its art under "<name>OnScale" and "<name>Icon", for example
			// "AppleOnScale" and "AppleIcon".
			item.itemSpriteOnMachine = Art (names [i] + "OnScale");
			item.itemSpriteInOrderPopUp = Art (names [i] + "Icon");
			item.itemPrice = prices [i];
			// Pairs of items share a category: Apple (0,0), Banana (0,1), Milk (1,0), Bread (1,1).
			// The category names below follow the same split at i < 2.
			item.myCategoryID = i / 2;
			item.myItemID = i % 2;
			item.myCategoryName = i < 2 ? "Fruits" : "Groceries";
			item.weightMachineScript = scale;
			item.gp_Manager = gp;
			item.itemOnMachine = onScale;
		}

		HintButton hint = Add<HintButton> ("HintButton");
		hint.gp_Manager = gp;
		hint.hintOFFSprite_GO = new[] { Obj ("HintOffMarker", hint.gameObject, false), Obj ("HintOffCross", hint.gameObject, false) };
		gp.calculatorHint = Obj ("CalculatorHint", null, false);
		gp.handHint = Obj ("HandHint", null, false);

		LevelPopUpsManager level = Add<LevelPopUpsManager> ("LevelPopUps");
		level.basketsCountText = Add<Text> ("BasketsCount", level.gameObject);
		level.robotsCountText = Add<Text> ("RobotsCount", level.gameObject);
		level.candiesCountText = Add<Text> ("CandiesCount", level.gameObject);
		// Pop-ups under the level and selection managers pause the game while they are open.
		level.basketRequiredPopUp = PopUp ("BasketRequiredPopUp", level.gameObject, false, true).gameObject;
		gp.levelPopUpsManager = level;
		SelectionPopUpsManager selection = Add<SelectionPopUpsManager> ("SelectionPopUps");
		selection.creditCardMachinePopUp = PopUp ("CreditCardMachinePopUp", selection.gameObject, false, true).gameObject;
		selection.NFCMachinepopUp = PopUp ("NFCMachinePopUp", selection.gameObject, false, true).gameObject;
		// The store is built after the level and selection managers so that it can hold references
		// to them.
		Store (gp, level, selection);

		FillRateScript progress = Add<FillRateScript> ("LevelProgress");
		progress.thisImage = progress.gameObject.AddComponent<Image> ();
		// Fill times: LevelProgress takes 4 s and is about 0.25 full after one second. Timer takes
		// 5 s and is about 0.2 full after one second.
		progress.timeToFillImage = 4f;
		progress.finalFillAmount = 1f;
		GenericFillAmountTimer timer = Add<GenericFillAmountTimer> ("Timer");
		timer.imgToFill = timer.gameObject.AddComponent<Image> ();
		timer.timeInSeconds = 5;
		Add<Stars> ("Star");
		ItemsArrange arrange = Add<ItemsArrange> ("ItemsArrange");
		// Four items with spacing 1 give the positions 1.5, 0.5, -0.5 and -1.5.
		arrange.numberOfItems = 4;
		arrange.spacing = 1f;
		LookAtMouse eye = Add<LookAtMouse> ("Eye");
		eye.mainCamera = Add<Camera> ("MainCamera");
		// The eye moves at most 1 unit. With the mouse far off, the test expects it to sit at
		// exactly this distance.
		eye.maxDistance = 1f;
	}

	/// <summary>
	/// The store, hidden until opened, with its tabs, pop-ups and purchases.
	/// </summary>
	static void Store (GamePlayManager gp, LevelPopUpsManager level, SelectionPopUpsManager selection)
	{
		// The store starts hidden. Its thisPopUp is the inner panel, not the store object, unlike
		// pop-ups made by PopUp.
		PopUps storePopUp = Add<PopUps> ("Store", null, false);
		storePopUp.transparent = Add<Image> ("StoreDim", storePopUp.gameObject);
		GameObject panel = storePopUp.thisPopUp = Obj ("StorePanel", storePopUp.gameObject);
		ShopManager shop = storePopUp.gameObject.AddComponent<ShopManager> ();
		MyInAppPurchase purchase = storePopUp.gameObject.AddComponent<MyInAppPurchase> ();
		purchase.gp_Manager = shop.gp_Manager = gp;
		purchase.shopManager = shop;
		shop.levelPopUpsManager = level;
		shop.selectionScript = selection;
		shop.myInAppPurchase = purchase;
		shop.storePopUp = storePopUp.gameObject;
		shop.myPopUpScript = storePopUp;
		shop.coinsCount = Add<Text> ("StoreCoinsCount", panel);

		string[] tabNames = { "Coins", "PowerUps", "Machines" };
		GameObject[] tabs = new GameObject [3], tabsOn = new GameObject [3], menus = new GameObject [3];
		Image[] tabsOff = new Image [3];
		for (int i = 0; i < 3; i++)
		{
			tabs [i] = Obj (tabNames [i] + "Tab", panel);
			// The Coins tab starts selected: only its "on" image is shown, and only its "off"
			// image is hidden.
			tabsOn [i] = Obj (tabNames [i] + "TabOn", tabs [i], i == 0);
			tabsOff [i] = Add<Image> (tabNames [i] + "TabOff", tabs [i]);
			tabsOff [i].enabled = i != 0;
		}
		// The menus are made in reverse order, so CoinsItems ends up as the panel's last child and
		// is drawn on top at first.
		for (int i = 2; i >= 0; i--)
			menus [i] = Obj (tabNames [i] + "Items", panel);
		for (int i = 0; i < 3; i++)
		{
			ShopMenuButton tab = tabs [i].AddComponent<ShopMenuButton> ();
			// All tabs share the same on and off arrays. ButtonOnImageIndex picks each tab's own
			// entry.
			tab.ButtonEnabledImages = tabsOn;
			tab.ButtonDisabledImages = tabsOff;
			tab.MenuItems = menus [i];
			tab.ButtonOnImageIndex = i;
		}
		// This is the ShopMenuButton the loop above added. A refused purchase switches back to
		// this tab.
		shop.coinsMenuButton = tabs [0].GetComponent<ShopMenuButton> ();

		// The bonus text starts hidden. Its 0.5 s scale tween finishes before the tests' 0.6 s
		// waits end.
		shop.bonusCoinsText1 = Add<Text> ("BonusCoinsText1", menus [0], false);
		shop.bonusCoinsText1.gameObject.AddComponent<TweenScale> ().duration = 0.5f;
		shop.bonusCoinsText2 = Add<Text> ("BonusCoinsText2", menus [0]);
		shop.weightMachineUpgradeButton = Add<Button> ("WeightMachineUpgradeButton", menus [2]);
		shop.creditCardMachineUpgradeButton = Add<Button> ("CreditCardMachineUpgradeButton", menus [2]);
		shop.NFCMachineUpgradeButton = Add<Button> ("NFCMachineUpgradeButton", menus [2]);

		// Pop-ups inside the store start hidden and do not pause the game.
		shop.coinsRequiredPopUp = PopUp ("CoinsRequiredPopUp", storePopUp.gameObject, false, false).gameObject;
		PopUps offerPopUp = PopUp ("SpecialOfferPopUp", storePopUp.gameObject, false, false);
		SpecialOffer offer = offerPopUp.gameObject.AddComponent<SpecialOffer> ();
		offer.myInAppPurchase = purchase;
		offer.thisPopUp = offerPopUp.gameObject;
		offer.myPopUpScript = offerPopUp;
		shop.specialOfferPopUp = offerPopUp.gameObject;
	}

	static void AddFade ()
	{
		Add<Image> ("Fade").gameObject.AddComponent<Fade> ();
	}

	/// <summary>
	/// Makes a pop-up whose thisPopUp is its own object.
	/// </summary>
	static PopUps PopUp (string name, GameObject parent, bool active, bool isToPauseGame)
	{
		PopUps popUp = Add<PopUps> (name, parent, active);
		popUp.thisPopUp = popUp.gameObject;
		popUp.isToPauseGame = isToPauseGame;
		return popUp;
	}

	/// <summary>
	/// A parent that is null or destroyed leaves the object at the root. Activation is set after
	/// parenting.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject (name);
		if (parent)
			obj.transform.SetParent (parent.transform);
		obj.SetActive (active);
		return obj;
	}

	/// <summary>
	/// With active false, the component is added to an object that is already inactive, so its
	/// Awake waits until the object is first activated.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new ()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static Sprite Art (string name)
	{
		return new Sprite { name = name };
	}
}
