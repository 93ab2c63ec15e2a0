/*
 * Runs the player's entry into a ring: a sound plays, then the ring's parent is hidden and an
 * objective counted, either at once or, in pick-drop mode, after a three-second passenger camera
 * view with the jeeps and HUD hidden. Start finds the scene objects by name and tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RingCollisionDetection : MonoBehaviour
{
    public TargetObjectives objectives;
   public HudCameraScript hCameraScript;
    GameObject jeeps;
    public bool pickDrop;
    public bool lastObjective;
    GameObject hud;
    // Start is called before the first frame update
    void Start()
    {
        hCameraScript = GameObject.Find("Hud Camera").GetComponent<HudCameraScript>();
        objectives = GameObject.FindGameObjectWithTag("Objectives").GetComponent<TargetObjectives>();
        jeeps = GameObject.Find("Jeeps");
        hud = GameObject.Find("Hud");
    }

   

	
    void OnTriggerEnter (  Collider collider)
	{
		// Disabled scripts still receive trigger calls, and PickDrop turns this one off so a
		// second entry cannot start another coroutine.
		if (!enabled) return;
        hCameraScript.playRingCollectionSound();
        if (pickDrop)
        {
            PickDrop();
        }
        else
        {
            transform.parent.gameObject.SetActive(false);
            objectives.updateCount();
        }
        
        
	}

    void PickDrop()
    {
		enabled = false;
        GameObject.Find("Camera").GetComponent<Camera>().enabled = true;
        GameObject.Find("Camera").GetComponent<PassengersView>().enabled = true;
        GameObject.Find("Jeep").GetComponent<BusView>().enabled = true;
        jeeps.SetActive(false);
        hud.SetActive(false);
        StartCoroutine(LevelUp(3f));
    }

    private IEnumerator LevelUp(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        transform.parent.gameObject.SetActive(false);
        objectives.updateCount();
        // After the last objective the jeeps stay hidden, though the HUD returns.
        if (!lastObjective)
        {
            jeeps.SetActive(true);
        }
        hud.SetActive(true);
    }
}
