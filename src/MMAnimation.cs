/*
 * Five seconds after Start, switches off the object's Way_Points, plays the camera animation and
 * disables each truck wheel animation.
 */
using UnityEngine;

public class MMAnimation : MonoBehaviour
{

    public Animation mmCameraAnimation;
    public Animation[] truckWheelAnimation;

    void Start()
    {
        // Invoke looks up the method by its name string, so this text must match CancelWayPoints.
        Invoke("CancelWayPoints", 5f);
    }

    void CancelWayPoints()
    {

        Debug.Log("MethodCalled");
        GetComponent<Way_Points>().enabled = false;
       mmCameraAnimation.Play();
        foreach (Animation a in truckWheelAnimation)

        {
            a.enabled = false;
        }

    }
}
