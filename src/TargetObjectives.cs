/*
 * Counts updateCount calls and shows levelComplete when the count reaches totalObjectives exactly.
 */
using UnityEngine;

public class TargetObjectives : MonoBehaviour
{
	public int totalObjectives;
	public int count;
	public GameObject levelComplete;

	public void updateCount()
	{
		count++;
		if (count == totalObjectives)
		{
			levelComplete.SetActive(true);
		}
	}
}
