/*
 * Gathers string values shared across the program: names beginning with KEY_, availability,
 * upgrade and count names, a gameplay name, and three web addresses for rating, more apps and a
 * privacy policy. Because the fields are static readonly rather than const, other code reads each
 * value from this class at run time instead of copying it in when compiled.
 */
using UnityEngine;

public class MyConstants{

	/// <summary>
	/// The values from here down to GAMEPLAY are all different, so none of them repeats another.
	/// </summary>
	public	static readonly string	KEY_BGSOUND									=	"BGSound_Key";
	public	static readonly string	KEY_SFX_SOUND								=	"SFXSound_Key";
	public	static readonly string	KEY_APP_IS_LAUNCHED_FIRST_TIME				=	"FirstTimeLaunch_Key";
	public	static readonly string	KEY_ISNOT_LANDED_ONMENU_FIRST_TIME			=	"FirstTimeLandedOn_Key";
	public	static readonly string	KEY_NO_ADS									=	"NoAds_Key";
	public	static readonly string	LEVEL 										=	"LevelSelection";
	public	static readonly string	IS_NFCMACHINE_AVAILABLE 					=	"isNFCMachineAvailable";
	public	static readonly string	IS_CREDITCARDMACHINE_AVAILABLE 				=	"isCreditCardMachineAvailable";
	public	static readonly string	IS_WEIGHTMACHINE_UPGRADED 					=	"isWeightMachineUpgraded";
	public	static readonly string	MYCURRENT_COINSCOUNT 						=	"myCurrentCoinsCount";
	public	static readonly string	MYCURRENT_CANDIESCOUNT 						=	"myCurrentCandiesCount";
	public	static readonly string	MYCURRENT_ROBOTSCOUNT 						=	"myCurrentRobotsCount";
	public	static readonly string	MYCURRENT_BASKETSCOUNT					=	"myCurrentBasketsCount";

	public	static readonly string	GAMEPLAY = "GamePlayNew";

	public	static readonly string	RATE_URL	= "https://play.google.com/store/apps/details?id=com.example.footdoctor.solesurgery.surgerysimulator.doctorgames";
	public	static readonly string	MORE_URL	= "https://play.google.com/store/apps/developer?id=Example+Studio";
	public	static readonly string	PRIVACY_POLICY	= "http://www.studio.example/privacy.html";
}
