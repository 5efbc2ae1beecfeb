/*
 * Keeps the list of item objects in an order and stacks them vertically under this object, centred
 * on 0 and itemsOffset apart. AddOrderItem only appends an item and sets its sorting;
 * ArrangeOrderItems places the items. Removing an item hides it and re-stacks the rest. Emptying
 * the list sets CalculatorManager.canTotal and enables the total button.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrderPopUp : MonoBehaviour {

	public List<GameObject> itemsToBuy;
	public int maxItemsCanOrder;
	public int itemsCount;
	public float offsetForEvenItems;
	public float offsetForOddItems;
	public float centrePoint;
	public float itemsOffset;
	public CalculatorManager calculatorManagger;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ArrangeOrderItems ()
	{
		int arrangeItems  = itemsToBuy.Count;
		// Needs at least one item: a count of 0 is even, and the even path writes to index 0.
		if (arrangeItems % 2 == 0) 
		{
			EvenOrderArrangement (arrangeItems);
		}else if(arrangeItems % 2 == 1)
		{
			OddOrderArrangement(arrangeItems);
		}
	}

	void EvenOrderArrangement (int evenItems)
	{
		// For 4 items with offset 1: 4/2·1 − 0.5 = 1.5, followed by 0.5, −0.5 and −1.5, symmetric
		// about 0.
		float firstPosition = evenItems / 2f * itemsOffset - (itemsOffset / 2f);

		itemsToBuy [0].transform.parent = this.gameObject.transform;
		itemsToBuy [0].transform.localPosition = new Vector3 (0f, firstPosition, 0f);
		itemsToBuy [0].transform.localScale = Vector3.one;
		ArrangeItems (evenItems);
	}

	void OddOrderArrangement (int oddItems)
	{
		// For 3 items with offset 1, the first item sits at 1, followed by 0 and −1.
		float firstPosition = ((oddItems - 1) / 2f) * itemsOffset;
		
		itemsToBuy [0].transform.parent = this.gameObject.transform;
		itemsToBuy [0].transform.localPosition = new Vector3 (0f, firstPosition, 0f);
		itemsToBuy [0].transform.localScale = Vector3.one;

		ArrangeItems (oddItems);
	}

	void ArrangeItems (int arrangeItems)
	{
		for (int liCount  = 1; liCount < arrangeItems; liCount++) 
		{
			itemsToBuy [liCount].transform.parent = this.gameObject.transform;
			// Each y is taken from the previous item's local y, so index 0 must already be placed.
			itemsToBuy [liCount].transform.localPosition = new Vector3 (0f, itemsToBuy [liCount - 1].transform.localPosition.y - itemsOffset, 0f);
			itemsToBuy [liCount].transform.localScale = Vector3.one;
		}
	}

	public void AddOrderItem (GameObject _item)
	{
		SpriteRenderer itemSpriteRenderer = _item.GetComponent<SpriteRenderer> ();
		
		itemSpriteRenderer.sortingLayerName = "MainGamePlay";
		itemSpriteRenderer.sortingOrder = 1;
		// Sorting is set only here; arranging later changes only parent, position and scale.
		itemsToBuy.Add (_item);
	}

	public void RemoveOrderItemAtIndex (int _index)
	{
		GameObject itemToRemove = itemsToBuy[_index];
		itemsToBuy.RemoveAt (_index);
		// The object is deactivated, not destroyed.
		itemToRemove.SetActive (false);
		
		if (itemsToBuy.Count > 0) 
		{
			ArrangeOrderItems ();
		}
		else if(itemsToBuy.Count <= 0)
		{
			// Totalling is allowed only once the order list is empty.
			CalculatorManager.canTotal = true;
			calculatorManagger.EnableTotalButton ();
		}
		
	}

}
