/*
 * Handles a tap on the item shown on the weighing machine. A tap acts only when the static
 * itemIsOnMachine flag, set by TableItem, and CalculatorManager.valueAdded are both true. It then
 * copies the sprite into a new basket object, clears the machine, reports the served item and
 * animates the copy into the customer's basket. Copies are tracked in basketItemsList until they
 * are cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemOnMachineScript : MonoBehaviour {

	private SpriteRenderer mySpriteRenderer;
	public GamePlayManager gp_Manager;

	private int thisCategoryID;
	private int thisItemID;

	public List<GameObject> basketItemsList;	
	private GameObject basketItem;
	public Vector3 [] basketItemsPositionsList;
	public Vector3 centrePositionForBasketItem;
	public string sortingLayerForBasketItem;
	public int basketItemPositionIndex;
	public int sortingOrderForBasketItem;
	public WeightMachineScript weightMachine;

	/// <summary>
	/// Static, so all instances share one on-machine state.
	/// </summary>
	public static bool itemIsOnMachine = false;
	public bool isFirtItem = true;

	// Use this for initialization
	void Start () {
		mySpriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp()
	{
		if(itemIsOnMachine && CalculatorManager.valueAdded)
		{
			// Must run before the sprite is set to null, because the basket copy takes
			// mySpriteRenderer.sprite.
			GenerateBasketItem ();
			mySpriteRenderer.sprite = null;
			itemIsOnMachine = false;
			gp_Manager.DisableHandHint ();
			// The category and item IDs come from the last UpdateOnMachineCategoryItem call.
			gp_Manager.ItemServed(thisCategoryID, thisItemID);
			weightMachine.ResetMachineBase ();

			// Together with itemIsOnMachine, clearing these flags makes further taps do nothing
			// until a new item is placed and a value is added again. Clearing isServing lets
			// TableItem accept the next item.
			CalculatorManager.valueAdded = false;
			GamePlayManager.isServing = false;
		}

	}


	public void UpdateOnMachineCategoryItem (int _category, int _item)
	{
		// isFirtItem stays false after the first item, so the calculator is enabled only once
		// until ResetItemOnMachine sets the flag back.
		if (isFirtItem) 
		{
			isFirtItem = false;
			gp_Manager.EnableCalculator ();
		}
		thisCategoryID = _category;
		thisItemID = _item;
	}

	public void ResetItemOnMachine ()
	{
		mySpriteRenderer.sprite = null;
		isFirtItem = true;
	}

	void GenerateBasketItem()
	{
		// Create Item GameObject
		
		basketItem = new GameObject();
		// Parenting to this object at zero local position and unit scale starts the copy exactly
		// over the machine item.
		basketItem.transform.parent = this.gameObject.transform;
		basketItem.transform.localScale = Vector3.one;
		basketItem.transform.localPosition = Vector3.zero;
		
		//Add Item SpriteRenderer
		
		basketItem.AddComponent<SpriteRenderer>().sprite = mySpriteRenderer.sprite;

		SpriteRenderer basketItemSpriteRenderer = basketItem.GetComponent<SpriteRenderer>();

		basketItemSpriteRenderer.sortingLayerName = sortingLayerForBasketItem;
		basketItemSpriteRenderer.sortingOrder = sortingOrderForBasketItem;

		// Tracked here so ClearBasketItemsList can destroy it later, even after it has been moved
		// under the basket.
		basketItemsList.Add(basketItem);

		//Move Item Animation
		
		MoveItemToBasket();
	}

	public void MoveItemToBasket ()
	{
		StartCoroutine("MoveItemToBasket_E");
	}

	IEnumerator MoveItemToBasket_E ()
	{
		// Move Item
		
		iTween.ScaleTo (basketItem, iTween.Hash ("scale", Vector3.one * .75f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		
		if (SoundController._soundController)
		{
			SoundController._soundController.Play_ItemInBasket ();
		}

		// The 1 s scale tween runs across both moves: 0.5 s to the centre point, then 0.5 s to a
		// basket slot.
		iTween.MoveTo (basketItem, iTween.Hash ("position", centrePositionForBasketItem, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (0.5f);

		// Wraps the slot index back to 0 after the last position; with 3 positions, the fourth
		// item reuses slot 0.
		if (basketItemPositionIndex >= basketItemsPositionsList.Length)
		{
			basketItemPositionIndex = 0;
		}

		// The item is moved under the basket before the second move, so the slot positions, given
		// as local, are relative to the customer's basket.
		basketItem.transform.SetParent (gp_Manager.customerScript.myBasket.transform);
		
		if (SoundController._soundController)
		{
			SoundController._soundController.Play_ItemInBasket ();
		}
		iTween.MoveTo (basketItem, iTween.Hash ("position", basketItemsPositionsList [basketItemPositionIndex], "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInBack));

		yield return new WaitForSeconds(0.5f);
		
		// Moves on to the next slot for the next served item.
		basketItemPositionIndex++;
	}

	public void ClearBasketItemsList ()
	{
		// Destroys every tracked copy, including any already placed under the basket, then empties
		// the list and resets the slot index so the next basket starts at slot 0.
		for (int i = 0; i < basketItemsList.Count; i++) 
		{
			Destroy(basketItemsList [i]);
		}
		basketItemsList.Clear ();
		basketItemPositionIndex = 0;
	}

	public void ClearBasketItemsListFunction ()
	{
		StartCoroutine("ParentBasketItemsToBasket");
	}

	IEnumerator ParentBasketItemsToBasket ()
	{
		// Waits 1 s before the copies are destroyed.
		yield return new WaitForSeconds (1F);

		ClearBasketItemsList ();
	}
}
