/*
 * Springs a spike when the player enters this trigger or when a trap calls MoveObjectUpSurprise.
 * The spike is shown by snapping objectToMove to its local origin. It is parked again on Restore,
 * which also runs whenever this component is disabled.
 */
using UnityEngine;

public class SpikeTriggerUp : MonoBehaviour
{
    public GameObject objectToMove;
    public bool isTriggered;
    private void OnTriggerEnter2D(Collider2D Col)
    {
        if(Col.CompareTag("Player"))
        {
            MoveObjectUpSurprise();
        }
    }

    public void MoveObjectUpSurprise()
    {
        // Turning off the box collider stops a second player entry from firing again until
        // Restore.
        GetComponent<BoxCollider2D>().enabled = false;
        objectToMove.transform.localPosition = Vector3.zero;
        isTriggered = true;
    }

    public void Restore()
    {
        isTriggered = false;
        GetComponent<BoxCollider2D>().enabled = true;
        // Parks the object at local (-50, -50, 0), well away from the zero position it springs to.
        objectToMove.transform.localPosition = new Vector3(-50, -50, 0);
    }

    private void OnDisable()
    {
        Restore();
    }
}
