// Stand-in for the UI tween TweenScale: once played, scales its object from `from` to `to` over
// `duration` seconds. Own code, with only the members the game calls.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	float factor;
	bool isPlaying;

	public void ResetToBeginning ()
	{
		factor = 0f;
		transform.localScale = from;
	}

	public void PlayForward () { isPlaying = true; }

	void Update ()
	{
		if (!isPlaying)
			return;
		factor = System.Math.Min (1f, factor + Time.deltaTime / duration);
		transform.localScale = Vector3.Lerp (from, to, factor);
		isPlaying = factor < 1f;
	}
}
