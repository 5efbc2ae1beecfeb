/*
 * Each frame, eases this object from its starting position toward the mouse's world point, never
 * going further than maxDistance from that start.
 */
using UnityEngine;

public class LookAtMouse : MonoBehaviour 
{
	public Camera mainCamera;
	public float speed = 5f;
	public float maxDistance = 200f;

	Vector3 _origin;
	
	// Use this for initialization
	void Start () 
	{
		_origin = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 pointInFront = mainCamera.ScreenPointToRay (Input.mousePosition).origin;
		Vector3 lookingPoint = pointInFront - _origin;
		lookingPoint = Vector3.ClampMagnitude (lookingPoint, maxDistance);

		// The Lerp factor is speed times frame time; with speed 5 at 60 fps, the object closes
		// about 8% of the gap each frame.
		transform.position = Vector3.Lerp (transform.position, _origin + lookingPoint, speed * Time.deltaTime);
	}
	
}
