/*
 * Each call flips the hint flag, plays a sound if a SoundController exists, shows every hint-off
 * object while hints are off, and reports the new state to GamePlayManager.
 */
using UnityEngine;

public class HintButton : MonoBehaviour {

	public GamePlayManager gp_Manager;
	public GameObject[] hintOFFSprite_GO;
	bool isHintAvailable = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ToggleHint ()
	{
		if (SoundController._soundController)
		{
			SoundController._soundController.Play_HintsToggle ();
		}

		
		// The flag starts true, so the first call turns hints off.
		isHintAvailable = !isHintAvailable;

		Debug.Log("-- Hint In MouseUp --" + isHintAvailable);

		for (int i = 0; i < hintOFFSprite_GO.Length; i++)
		  {
			hintOFFSprite_GO[i].SetActive(!isHintAvailable);
		}
		gp_Manager.IsGameHintAvailable (isHintAvailable);
	}

}
