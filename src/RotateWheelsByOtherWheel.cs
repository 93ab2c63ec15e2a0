using UnityEngine;

public class RotateWheelsByOtherWheel : MonoBehaviour 
{
	
	public WheelCollider collider; 
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// rpm/60*360 gives degrees per second; 60 rpm turns 360°/s.
		transform.Rotate (collider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	}
}
