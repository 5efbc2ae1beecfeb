/*
 * Fades a full-screen Image with CrossFadeAlpha to reveal or cover the screen, and keeps the most
 * recently started instance in the static _instance. ScreenLoad, FadeOut and FadeOutFast jump to
 * opaque, fade to clear, and then a coroutine disables the Image once the fade has finished.
 * FadeIn and FadeInFast enable the Image and fade it from clear to opaque, and leave it on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Fade : MonoBehaviour {	



	public float delayAmount = 1f;

	public static Fade _instance;

	Image imgOfFade;

	public bool delayFadeInStart;

	// Use this for initialization
	void Start () 
	{
			// _instance is set only in Start, so calls made through it before this object's first
			// frame do not reach this object.
			_instance = this;
		
		imgOfFade = GetComponent <Image> ();
		
		if (delayFadeInStart) 
		{
			Invoke ("ScreenLoad", delayAmount);
		} 
		else 
		{
			ScreenLoad ();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void ScreenLoad()
	{
		// A zero-length cross-fade sets the starting alpha at once, so the 2 s fade always begins
		// fully opaque.
		imgOfFade.CrossFadeAlpha (1f, 0f, true);
		imgOfFade.CrossFadeAlpha (0f, 2f, true);
		// The 2 s wait matches the fade length; after that the disabled Image no longer draws or
		// catches clicks.
		StartCoroutine (DisableFadeImage ());
	}
	
	IEnumerator DisableFadeImage ()
	{
		yield return new WaitForSeconds (2f);
		imgOfFade.enabled = false;
	}
	
	public void FadeIn()
	{
		imgOfFade.enabled = true;
		imgOfFade.CrossFadeAlpha (0f, 0f, true);
		imgOfFade.CrossFadeAlpha (1f, 1f, true);
	}

	public void FadeInFast()
	{
		imgOfFade.enabled = true;
		imgOfFade.CrossFadeAlpha (0f, 0f, true);
		imgOfFade.CrossFadeAlpha (1f, 0.5f, true);
	}
	
	public void FadeOut ()
	{
		imgOfFade.CrossFadeAlpha (1f, 0f, true);
		imgOfFade.CrossFadeAlpha (0f, 1f, true);
		
		StartCoroutine (FadeOutE());
	}
	
	public void FadeOutFast ()
	{
		imgOfFade.CrossFadeAlpha (1f, 0f, true);
		imgOfFade.CrossFadeAlpha (0f, 0.5f, true);
		
		StartCoroutine (FadeOutFastE());
	}
	
	IEnumerator FadeOutFastE ()
	{
		yield return new WaitForSeconds (0.5f);
		
		imgOfFade.enabled = false;
	}
	
	IEnumerator FadeOutE ()
	{
		yield return new WaitForSeconds (1f);
		
		imgOfFade.enabled = false;
	}
	
	public void FadeInFadeOut ()
	{
		imgOfFade.enabled = true;
		
		StartCoroutine (FadeInThenFadeOutAnimE());
	}
	
	IEnumerator FadeInThenFadeOutAnimE ()
	{
		imgOfFade.CrossFadeAlpha (0f, 0f, true);
		imgOfFade.CrossFadeAlpha (1f, 1f, true);
		
		// The 1.2 s wait leaves the screen fully covered for 0.2 s after the 1 s fade-in, before
		// it fades back out.
		yield return new WaitForSeconds (1.2f);
		imgOfFade.CrossFadeAlpha (0f, 1f, true);
		
		yield return new WaitForSeconds (1f);
		imgOfFade.enabled = false;
	}
	
	
}
