/*
 * Keeps one ad object alive across scene loads and turns each named ad moment into a fixed
 * placement index for AdsManager. Start stores this object in the static _ads field and hooks the
 * rewarded-video callback, which passes the reward on to ShopManager when one exists.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {


	public static AdsController _ads;
	public static string videoResult = string.Empty;

	void Awake () 
	{
		DontDestroyOnLoad (this.gameObject);
	}

	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{

		}
	}

	void Start () 
	{
		_ads = this;
		// Plain assignment replaces any earlier handler, so the most recently started instance
		// gets rewarded callbacks.
		AdsManager.Instance.onRewardedVideoCompleted = RewardedVideoCompleted;
	}

	/// <summary>
	/// Hands a watched rewarded video to the store of this scene, if one has woken.
	/// </summary>
	void RewardedVideoCompleted ()
	{
		if (ShopManager.Instance)
		{
			ShopManager.Instance.onRewardedVideoAdCompleted ();
		}
	}

	public void SHOW_MAINMENU_AD ()
	{
		AdsManager.Instance.ShowInterstitial (0);
	}

	public void SHOW_LOADING_1_AD ()
	{
		AdsManager.Instance.ShowInterstitial (1);
	}

	public void SHOW_LOADING_2_AD ()
	{
		AdsManager.Instance.ShowInterstitial (2);
	}

	public void SHOW_ON_PAUSE_AD ()
	{
		AdsManager.Instance.ShowInterstitial (3);
	}
	public void SHOW_ON_SUCCESS ()
	{
		AdsManager.Instance.ShowInterstitial (4);
	}
	public void SHOW_ON_FAIL ()
	{
		AdsManager.Instance.ShowInterstitial (5);
	}

	public void SHOW_REWARDED ()
	{
		// Index 6 is the only one sent to the rewarded path; 0 to 5 and 7 go to interstitials.
		AdsManager.Instance.ShowRewardedVideo (6);
	}
	public void SHOW_ON_EXIT ()
	{
		AdsManager.Instance.ShowInterstitial (7);
	}
}
