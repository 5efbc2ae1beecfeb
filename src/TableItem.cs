/*
 * A tap puts this table item on the weighing machine when it is available, still required, and no
 * other item is being served. It then marks itself as no longer required and sets the shared
 * isServing and itemIsOnMachine flags that ItemOnMachineScript checks. It passes its price to the
 * machine and its IDs to ItemOnMachineScript.
 */
using UnityEngine;

public class TableItem : MonoBehaviour {

	public Sprite itemSpriteOnTable;
	public Sprite itemSpriteOnMachine;
	public Sprite itemSpriteInOrderPopUp;
	public float itemPrice;
	public int myCategoryID;
	public int myItemID;

	public string myCategoryName;

	public WeightMachineScript weightMachineScript;
	public GamePlayManager gp_Manager;
	public ItemOnMachineScript itemOnMachine;
	public bool isItemRequired;
	public bool isItemAvailable = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		// isServing blocks a second item until ItemOnMachineScript clears the flag after the first
		// item is served.
		if(isItemAvailable && isItemRequired && !GamePlayManager.isServing)
		{
			weightMachineScript.AssignItemSpriteOnMachine (itemSpriteOnMachine, itemPrice);
			isItemRequired = false;
			GamePlayManager.isServing = true;
			ItemOnMachineScript.itemIsOnMachine = true;
			itemOnMachine.UpdateOnMachineCategoryItem(myCategoryID, myItemID);
			gp_Manager.EnableFirstHintOnCalculator();
		}
	}

}
