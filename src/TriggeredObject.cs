/*
 * Cancels this object's tweens and deactivates it, after doing the same down the chain of first
 * children.
 */
using UnityEngine;
using Google2u;

public class TriggeredObject : MonoBehaviour {

	public void Restoring(){
		LeanTween.cancel(gameObject);
		if(transform.childCount > 0 && transform.GetChild(0).GetComponent<TriggeredObject>()){
			transform.GetChild(0).GetComponent<TriggeredObject>().Restoring();
		}
		gameObject.SetActive(false);
	}
}
