/*
 * Activates every listed object and turns off its own box collider. Restore re-enables the
 * collider and calls Restoring on each object.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggerObjects : MonoBehaviour
{
    public List<GameObject> objectToBeTriggered;

    public void TriggerTheObject()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        foreach (var k in objectToBeTriggered)
        {
            k.SetActive(true);
        }

    }

    public void Restore()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        foreach (var k in objectToBeTriggered)
        {
            // Each listed object needs TriggeredObject, and Restoring is called even on objects
            // that are inactive.
            k.GetComponent<TriggeredObject>().Restoring();
        }
    }
}
