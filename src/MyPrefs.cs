using UnityEngine;

/// <summary>
/// Saved values over PlayerPrefs. A bool is saved as 1 or 0, and a missing key reads as 0 or false.
/// </summary>
public class MyPrefs {

	public static int GetInt (string key)
	{
		return PlayerPrefs.GetInt (key, 0);
	}

	public static void SetInt (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	public static bool GetBool (string key)
	{
		return PlayerPrefs.GetInt (key, 0) == 1;
	}

	public static void SetBool (string key, bool value)
	{
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}
}
