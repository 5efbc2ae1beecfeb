/*
 * Turns an Image on for 0.1 s, then off for 0.1 s, then waits a random 1 or 2 whole seconds, and
 * loops while the object is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EyeBlinkCanvas : MonoBehaviour {	


	Image imgOfEyeBlink;
	int secondsBetweenBlinks;
	bool isFirstTimeRunningScript = true;


	void OnEnable () 
	{
		// The first enable runs before Start has fetched the Image, so Start begins that loop
		// instead. Deactivating the object stops the coroutine, so each later enable restarts it
		// here.
		if(!isFirstTimeRunningScript)
		StartCoroutine (EyeBlinkAnimE());
	}

	// Use this for initialization
	void Start () 
	{

		imgOfEyeBlink = GetComponent <Image> ();

		StartCoroutine (EyeBlinkAnimE());
		isFirstTimeRunningScript = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	IEnumerator EyeBlinkAnimE ()
	{
		while(true)
		{
			secondsBetweenBlinks = Random.Range (1, 3);
			imgOfEyeBlink.enabled = true;
			yield return new WaitForSeconds (.1f);
			imgOfEyeBlink.enabled = false;
			yield return new WaitForSeconds (.1f);
			yield return new WaitForSeconds (secondsBetweenBlinks);
		}
	}
	
	
}
