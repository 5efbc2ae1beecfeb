using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level pop-up's power-up labels, and the pop-up that asks for more baskets.
/// </summary>
public class LevelPopUpsManager : MonoBehaviour {

	public Text basketsCountText;
	public Text robotsCountText;
	public Text candiesCountText;
	public GameObject basketRequiredPopUp;

	public void SetBasketsCountTextAtLevelStart (int count)
	{
		basketsCountText.text = "" + count;
	}

	public void SetRobotsCountTextAtLevelStart (int count)
	{
		robotsCountText.text = "" + count;
	}

	public void SetCandiesCountAtLevelStart (int count)
	{
		candiesCountText.text = "" + count;
	}
}
