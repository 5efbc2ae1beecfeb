/*
 * Turns three objects on one at a time every 0.2 s, then hides all three for 0.2 s, an 0.8 s
 * cycle. The loop starts only in Start, so it does not resume after the object is deactivated and
 * enabled again.
 */
using UnityEngine;
using System.Collections;

public class LoadingDotAnim : MonoBehaviour {

	public GameObject GO1;
	public GameObject GO2;
	public GameObject GO3;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (LoadingE ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LoadingE ()
	{
		while (true) 
		{
			GO1.SetActive (true);
			yield return new WaitForSeconds (.2f);
			GO2.SetActive (true);
			yield return new WaitForSeconds (.2f);
			GO3.SetActive (true);
			yield return new WaitForSeconds (.2f);
			GO1.SetActive (false);
			GO2.SetActive (false);
			GO3.SetActive (false);
			yield return new WaitForSeconds (.2f);
		}
	}
}
