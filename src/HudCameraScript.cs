/*
 * Plays the assigned ring clip once through this object's AudioSource on request.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour
{
	public AudioClip ringCollectionSound;

	public void playRingCollectionSound()
	{
		GetComponent<AudioSource>().PlayOneShot(ringCollectionSound);
	}
}
