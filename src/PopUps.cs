/*
 * Animates a popup in when its object is enabled and out when DisablePopUpFunction is called. It
 * can pause the game through the static GamePlayManager.isGameActive flag and show a backdrop
 * Image. Opening moves the popup to the end of its siblings so it draws over them and scales
 * thisPopUp from 0 to 1 over 0.5 s. Closing scales it back to 0 and then deactivates this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUps : MonoBehaviour {

	public GameObject thisPopUp;
	public Image transparent;
	public bool isToScale = true;
	public bool isToPauseGame = true;

	void OnEnable ()
	{
		if (transparent) 
		{
			transparent.enabled = true;
		}
		EnablePopUpFunction ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void EnablePopUpFunction ()
	{
		if (isToPauseGame) 
		{
			GamePlayManager.isGameActive = false;
		}
		// Move Pop Up To Top

		this.gameObject.transform.SetAsLastSibling ();

		StartCoroutine ("EnablePopUpFunction_E");
	}

	IEnumerator EnablePopUpFunction_E ()
	{

		thisPopUp.SetActive (true);
		// Show PopUp
		if (isToScale) 
		{
			thisPopUp.transform.localScale = Vector3.zero;
			iTween.ScaleTo (thisPopUp, iTween.Hash ("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));

			if (SoundController._soundController)
			{
				SoundController._soundController.Play_PopUpEnabled ();
			}

			yield return new WaitForSeconds (0.5f);

		}

		// Sets the scale to exactly 1 whether or not the tween ran.
		thisPopUp.transform.localScale = Vector3.one;

		if (isToPauseGame) 
		{
			// Set again after the animation, so the game is still paused even if the flag was
			// changed during those 0.5 s.
			GamePlayManager.isGameActive = false;
		}

	}

	public void DisablePopUpFunction ()
	{
		if (isToPauseGame) 
		{
			// The game resumes as the close animation starts, not after it ends.
			GamePlayManager.isGameActive = true;
		}
		
		StartCoroutine ("DisablePopUpFunction_E");
	}

	IEnumerator	DisablePopUpFunction_E ()
	{
		if (isToScale) 
		{
			iTween.ScaleTo (thisPopUp, iTween.Hash ("time", 0.5f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBack));

			if (SoundController._soundController)
			{
				SoundController._soundController.Play_PopUpDisabled ();
			}

			yield return new WaitForSeconds (0.5f);
		}

		// Cleared on every close, whether or not this popup paused the game.
		GamePlayManager.playButtonClicked = false;

		if (transparent) 
		{
			transparent.enabled = false;
		}
		// Deactivating stops this object's coroutines; the next activation runs OnEnable and the
		// open animation again.
		this.gameObject.SetActive (false);
	}
}
