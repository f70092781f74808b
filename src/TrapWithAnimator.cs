/*
 * Drives the Animator on this object through its Move trigger on Action and its Default trigger on
 * Restore.
 */
using UnityEngine;

public class TrapWithAnimator : MonoBehaviour
{
    public void Action()
    {
        GetComponent<Animator>().SetTrigger("Move");
      
        // A trigger stays set until the Animator consumes it, so these repeats leave one pending
        // Move.
        GetComponent<Animator>().SetTrigger("Move");
        GetComponent<Animator>().SetTrigger("Move");
        GetComponent<Animator>().SetTrigger("Move");
    }

    public void Restore()
    {
        GetComponent<Animator>().SetTrigger("Default");
    }
}
