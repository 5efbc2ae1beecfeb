using UnityEngine;

/// <summary>
/// Plays each sound effect through one AudioSource. The static _soundController is set in Awake.
/// </summary>
public class SoundController : MonoBehaviour {

	/// <summary>
	/// Holds the instance whose Awake ran last. It is null until any SoundController has woken.
	/// </summary>
	public static SoundController _soundController;

	public AudioSource sfxSource;
	public AudioClip hintsToggleClip;
	public AudioClip itemInBasketClip;
	public AudioClip popUpEnabledClip;
	public AudioClip popUpDisabledClip;
	public AudioClip storePurchaseClip;
	public AudioClip powerUpsUpgradeClip;
	public AudioClip machineUpgradeClip;
	public AudioClip itemOnMachineClip;

	void Awake ()
	{
		_soundController = this;
	}

	public void Play_HintsToggle () { PlaySound (hintsToggleClip); }
	public void Play_ItemInBasket () { PlaySound (itemInBasketClip); }
	public void Play_PopUpEnabled () { PlaySound (popUpEnabledClip); }
	public void Play_PopUpDisabled () { PlaySound (popUpDisabledClip); }
	public void Play_StorePurchase () { PlaySound (storePurchaseClip); }
	public void Play_PowerUpsUpgrade () { PlaySound (powerUpsUpgradeClip); }
	public void Play_MachineUpgrade () { PlaySound (machineUpgradeClip); }
	public void Play_ItemOnMachine () { PlaySound (itemOnMachineClip); }

	/// <summary>
	/// All effects share one source, so a new sound replaces the clip and restarts playback,
	/// cutting off any sound still playing.
	/// </summary>
	void PlaySound (AudioClip clip)
	{
		sfxSource.clip = clip;
		sfxSource.Play ();
	}
}
