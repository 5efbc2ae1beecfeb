// Stand-in for the ad service: shows no ad. It logs each placement it is asked to show and reports
// every rewarded video as watched at once, through onRewardedVideoCompleted.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	public System.Action onRewardedVideoCompleted;

	public void ShowInterstitial (int placement)
	{
		Debug.Log ("Ad: interstitial at placement " + placement);
	}

	public void ShowRewardedVideo (int placement)
	{
		Debug.Log ("Ad: rewarded video at placement " + placement + ", watched");
		onRewardedVideoCompleted?.Invoke ();
	}
}
