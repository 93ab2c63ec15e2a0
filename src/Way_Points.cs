/*
 * Walks the object through its waypoints in order at speed units per second, stopping after the
 * last.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour
{
	public Transform[] wayPoints;
	public float speed = 5;
	int current;

	void Update()
	{
		if (current < wayPoints.Length)
		{
			transform.position = Vector3.MoveTowards(transform.position, wayPoints[current].position, speed * Time.deltaTime);
			if (transform.position == wayPoints[current].position)
			{
				current++;
			}
		}
	}
}
