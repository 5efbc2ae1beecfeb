/*
 * Shows an item and its price on the weighing machine with pop-in tweens and a springing base, and
 * springs the base back to its default position on reset. TableItem calls
 * AssignItemSpriteOnMachine when an item is picked; ItemOnMachineScript calls ResetMachineBase
 * after serving.
 */
using UnityEngine;

public class WeightMachineScript : MonoBehaviour {

	public GameObject machineBase;
	public TextMesh itemCostTextMesh;
	public SpriteRenderer itemOnMachineSpriteRenderer;
	public float yPositionForBase;
	public Vector3 defaultBasePosition;
	public GamePlayManager gameManager;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AssignItemSpriteOnMachine (Sprite _itemSprite, float _itemPrice)
	{
		itemOnMachineSpriteRenderer.sprite = _itemSprite;
		// The float is formatted in the current culture with a dollar sign after it: 2.5 becomes
		// 2.5$ and 3 becomes 3$.
		itemCostTextMesh.text = _itemPrice.ToString () + "$";
		EnableItemOnMachineWithAnimation ();
	}

	public void EnableItemOnMachineWithAnimation ()
	{

		if (SoundController._soundController) 
		{
			SoundController._soundController.Play_ItemOnMachine();
		}

		// Both objects start from zero scale, so every placement plays as a pop-in.
		itemOnMachineSpriteRenderer.gameObject.transform.localScale = Vector3.zero;
		iTween.ScaleTo (itemOnMachineSpriteRenderer.gameObject, iTween.Hash ("time", 0.15F, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));

		itemCostTextMesh.gameObject.transform.localScale = Vector3.zero;
		iTween.ScaleTo (itemCostTextMesh.gameObject, iTween.Hash ("time", 0.15F, "scale", Vector3.one * .05f, "easeType", iTween.EaseType.easeOutBack));

		// The base is set to its default position before springing to yPositionForBase, so each
		// placement replays the drop from the same start.
		machineBase.transform.localPosition = defaultBasePosition; 
		iTween.MoveTo (machineBase, iTween.Hash ("time", 0.2F, "y", yPositionForBase, "islocal", true, "easeType", iTween.EaseType.spring));
	}

	public void ResetMachineBase ()
	{
		iTween.MoveTo (machineBase, iTween.Hash ("time", 0.2F, "position", defaultBasePosition, "islocal", true, "easeType", iTween.EaseType.spring));
	}
}
