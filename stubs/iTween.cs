// Stand-in for the iTween animation library: ScaleTo and MoveTo tween an object's scale or position
// over the frames with the easing named in the hash, whose keys are read case-insensitively. Own
// code, with only the members the game calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeOutBounce, spring }

	bool isScale, isLocal;
	Vector3 from, to;
	float time, elapsed;
	EaseType easeType;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (System.StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, true); }

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, false); }

	/// <summary>
	/// A new tween replaces the one of the same kind that is still running on the object.
	/// </summary>
	static void Launch (GameObject target, Hashtable args, bool isScale)
	{
		foreach (iTween running in target.GetComponents<iTween> ())
			if (running.isScale == isScale)
				Destroy (running);
		iTween tween = target.AddComponent<iTween> ();
		tween.isScale = isScale;
		tween.isLocal = args["islocal"] is bool isLocal && isLocal;
		tween.time = args["time"] == null ? 1f : System.Convert.ToSingle (args["time"]);
		tween.easeType = args["easetype"] is EaseType easeType ? easeType : EaseType.linear;
		tween.from = tween.Value;
		tween.to = (Vector3)(args[isScale ? "scale" : "position"] ?? tween.from);
		if (args["y"] != null)
			tween.to.y = System.Convert.ToSingle (args["y"]);
	}

	Vector3 Value
	{
		get { return isScale ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (isScale)
				transform.localScale = value;
			else if (isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float progress = System.Math.Min (1f, elapsed / time);
		Value = from + (to - from) * Ease (progress);
		if (progress >= 1f)
			Destroy (this);
	}

	float Ease (float p)
	{
		float rest = (1f - p) * (1f - p);
		switch (easeType)
		{
			case EaseType.easeInBack: return p * p * (2.7f * p - 1.7f);
			case EaseType.easeOutBack: return 1f + rest * (2.7f * (p - 1f) + 1.7f);
			case EaseType.easeOutBounce: return 1f - System.Math.Abs ((float)System.Math.Cos (p * System.Math.PI * 2.5)) * rest;
			case EaseType.spring: return 1f - (float)System.Math.Cos (p * System.Math.PI * 2.5) * rest;
			default: return p;
		}
	}
}
