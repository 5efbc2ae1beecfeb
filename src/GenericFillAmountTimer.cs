/*
 * On enable, fills an Image from 0 to 1 in 100 steps of 0.01, with a wait between steps, and then
 * records how long the fill took.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GenericFillAmountTimer : MonoBehaviour {

	public int timeInSeconds;
	public float fillAmount;
	float waitTime;	
	float startTime;
	float endTime;
	float totalTimeConsumed;

	public Image imgToFill;
	
	// Use this for initialization
	void Start () 
	{

	
	}
	
	void OnEnable()
	{
		// Dividing by 100f gives a float rather than an integer result; 5 seconds gives 0.05 s per
		// step.
		waitTime = timeInSeconds/100f;
		fillAmount = 0f;
		StartCoroutine (FillTimerE ());
	

	}
	
	IEnumerator FillTimerE ()
	{
		startTime = Time.fixedTime;
		
		for (int i=0; i<100; i++) 
		{
			fillAmount+=.01f;
			imgToFill.fillAmount = fillAmount;
			yield return new WaitForSeconds (waitTime);
		}
		endTime = Time.fixedTime;

		totalTimeConsumed  = endTime - startTime;
	}
	
}
