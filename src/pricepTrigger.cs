/*
 * Clears AllGruzHere when a collider tagged wheelGruz exits this object's trigger.
 */
using UnityEngine;

public class pricepTrigger : MonoBehaviour
{

    public bool AllGruzHere = true;


    void OnTriggerExit(Collider col)
    {
        if (col.transform.tag == "wheelGruz")
        {
            AllGruzHere = false;
        }
    }
}
