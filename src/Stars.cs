using UnityEngine;

/// <summary>
/// Pops the star in from zero to 1.2 scale every time it is enabled.
/// </summary>
public class Stars : MonoBehaviour {

	void OnEnable ()
	{
		this.gameObject.transform.localScale = Vector3.zero;
		
		iTween.ScaleTo (this.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one * 1.2f, "easeType", iTween.EaseType.easeOutBounce));
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
