using UnityEngine;

/// <summary>
/// Computes evenly spaced positions for numberOfItems, centred on centerPoint and ordered from
/// highest to lowest. Pressing A recomputes them.
/// </summary>
public class ItemsArrange : MonoBehaviour {
	public int numberOfItems;
	public float spacing;
	public float centerPoint;
	public float [] posItems;

	private float firstPos;

	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.A)) {
			Arranged ();
		}


	}

	public void Arranged ()
	{
		// numberOfItems must be at least 1, because index 0 is always written.
		posItems = new float[numberOfItems];

		if (numberOfItems % 2 == 0) {
			// Even count: 4 items with spacing 2 and centre 0 start at 4/2·2 − 1 = 3, giving 3, 1,
			// −1, −3.
			firstPos = numberOfItems / 2f * spacing - ( spacing / 2f ) + centerPoint;
			posItems[0] = firstPos;
			Assign ();
		}
		else{
			// Odd count: 3 items with spacing 2 and centre 0 give 2, 0, −2, so the middle item
			// sits on the centre.
			firstPos = (numberOfItems - 1) / 2f * spacing + centerPoint;
			posItems[0] = firstPos;
			Assign ();
		}
		
	}

	void Assign(){
		for (int i = 1; i < posItems.Length; i++) {
			posItems[i] = posItems[i-1] - spacing;
		}
	}
}
