/*
 * Springs a trap when the Player enters its trigger. The collider turns off, objectToBeMoved
 * tweens to targetPosition, and a chained SuddenMove may re-arm its own collider afterwards. An
 * optional Jump or Shrink fires sActionsDelay seconds later. Restore undoes all of it: it cancels
 * pending invokes and tweens and returns collider, physics, scale and position to their starting
 * values.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;

public class SuddenMove : MonoBehaviour {

	public Transform initialPosition;
	public Transform targetPosition;
	public GameObject objectToBeMoved;
	public float timeTook = 0.5f;
	public LeanTweenType easing = LeanTweenType.easeOutQuad;
	public float delay = 0f;
	public SuddenActions sActions = SuddenActions.none;
	public float sActionsDelay = 2.5f;
	public SuddenMove afterMoveSuddenMove;
	public bool initiallyEnabled = true;
	public Vector3 defaultScale;
	public List <System.Action> sActionCollections;

	void Awake(){
		sActionCollections = new List<System.Action>();
		sActionCollections.Add(Jump);
		sActionCollections.Add(Shrink);
		// Captured once here so that Restore can put the scale back after Shrink.
		defaultScale = objectToBeMoved.transform.localScale;
	}

	void OnTriggerEnter2D(Collider2D collision){
		if(collision.CompareTag("Player")){
			Launch();
		}
	}

	public void Launch()
	{
		GetComponent<Collider2D>().enabled = false;
		LeanTween.move (
			objectToBeMoved,
			targetPosition.position,
			timeTook
		).setDelay(delay).setEase(easing).setOnComplete( () => {
		  if(afterMoveSuddenMove){
			  afterMoveSuddenMove.LaunchEnabled();
		  }
	  });

	  if(sActions == SuddenActions.none){
		  return;
	  }

	  // Value tween is only a sActionsDelay second timer, tied to objectToBeMoved so Restore's
	  // cancel stops it.
	  LeanTween.value(objectToBeMoved, 1f, 2f, sActionsDelay).setOnComplete(()=>{
		  	// The enum's integer value indexes the list built in Awake: 0 runs Jump, 1 runs
		  	// Shrink.
		  	sActionCollections[(int)sActions]();
	  });


	}

	public void Jump(){
		objectToBeMoved.GetComponent<Rigidbody2D>().isKinematic = false;
		// Keeps the current horizontal velocity and sets an upward speed of 7 on the now-dynamic
		// body.
		objectToBeMoved.GetComponent<Rigidbody2D>().velocity = new Vector2(objectToBeMoved.GetComponent<Rigidbody2D>().velocity.x, 7f);
	}

	public void Shrink(){
		LeanTween.scale(objectToBeMoved, new Vector3(0.75f, 0.75f, 0.75f), 1f);
	}

	public void LaunchEnabled(){
		Invoke("EnablingCollider", 0.5f);
	}

	public void EnablingCollider(){
		GetComponent<Collider2D>().enabled = true;
	}

	public void Restore(){
		CancelInvoke();
		GetComponent<Collider2D>().enabled = initiallyEnabled;
		if(objectToBeMoved.GetComponent<Rigidbody2D>()){
			objectToBeMoved.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		LeanTween.cancel(objectToBeMoved);
		objectToBeMoved.transform.localScale = defaultScale;
		objectToBeMoved.transform.position = initialPosition.position;
	}
}
