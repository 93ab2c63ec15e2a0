/*
 * On start, swaps the object's Animator for its Animation and Way_Points components, then a
 * coroutine turns those two off after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickDrop : MonoBehaviour
{

   
   
    // Start is called before the first frame update
    void Start()
    {

        GetComponent<Animator>().enabled = false;
        GetComponent<Animation>().enabled = true;
        GetComponent<Way_Points>().enabled = true;
        StartCoroutine(CancelWayPoints(2f));
    }

   
    /// <summary>
    /// The wait uses scaled game time, so a lower timeScale lengthens it; afterwards the Animator
    /// also stays off.
    /// </summary>
    private IEnumerator CancelWayPoints(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GetComponent<Way_Points>().enabled = false;
        GetComponent<Animation>().enabled = false;
    }
}
