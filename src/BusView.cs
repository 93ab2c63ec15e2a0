/*
 * Plays the object's Animation at Start, so not before the script is first enabled.
 */
using UnityEngine;

public class BusView : MonoBehaviour
{
	void Start()
	{
		GetComponent<Animation>().Play();
	}
}
