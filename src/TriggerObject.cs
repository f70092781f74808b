/*
 * Activates one target object and turns off its own box collider so it cannot fire again. Restore
 * re-enables the collider and, if the target is active, asks it to restore itself.
 */
using UnityEngine;

public class TriggerObject : MonoBehaviour
{
    public GameObject objectToBeTriggered;

    public void TriggerTheObject()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        if (!objectToBeTriggered.activeSelf)
        {
            objectToBeTriggered.SetActive(true);
        }
        else
        {

        }

    }
    public void Restore()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        if (objectToBeTriggered.activeSelf)
        {
                        // The target must carry TriggeredObject once it is active.
                        objectToBeTriggered.GetComponent<TriggeredObject>().Restoring();
        }

    }
}
