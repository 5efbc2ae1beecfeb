/*
 * On every enable, sets an Image's fill to initialFillAmount and then raises it over
 * timeToFillImage seconds, one step per frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FillRateScript : MonoBehaviour {

	public float timeToFillImage;
	public Image thisImage;
	public float initialFillAmount;
	public float finalFillAmount;
	
	void OnEnable ()
	{
		thisImage.fillAmount = initialFillAmount;
		StartCoroutine ("FillImage");
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator FillImage ()
	{
		float timer = 0f;

		while (timer <  timeToFillImage) 
		{
			if(thisImage.fillAmount < finalFillAmount)
			{
				// Fill is elapsed time over total time, counted from 0 rather than from
				// initialFillAmount; with 2 s total, 1 s in gives 0.5. Updates stop once
				// finalFillAmount is reached.
				thisImage.fillAmount = timer/timeToFillImage;
			}
			timer += Time.deltaTime;
			yield return 0 ;
		}
	}
}
