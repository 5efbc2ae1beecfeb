using UnityEngine;

/// <summary>
/// Base for a component of which one is in use at a time. Instance is the last one to wake, so it
/// is null before the first Awake.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	public static T Instance;

	protected virtual void Awake ()
	{
		Instance = this as T;
	}
}
