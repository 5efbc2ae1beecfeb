using UnityEngine;

/// <summary>
/// The customer at the counter. Served items fly into myBasket.
/// </summary>
public class CustomerScript : MonoBehaviour {

	public GameObject myBasket;
}
