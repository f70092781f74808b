/*
 * Walks this object through the target list in order, one tween per waypoint, using speed as each
 * leg's duration in seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;

public class MoveToTargets : MonoBehaviour {

	public List <Transform> target;
	public float speed = 5f;
	public int currentTarget = 0;

	void OnEnable(){

		MoveNow(currentTarget);
		
	}

	void MoveNow(int indexOfTarget){
		LeanTween.move(gameObject, target[indexOfTarget].position, speed).setOnComplete(()=>{
				currentTarget++;
				// The chain stops after the last index, and OnDisable sets the index back to 0.
				if(currentTarget < target.Count){
					MoveNow(currentTarget);
				}
			});
	}

	void OnDisable(){
		LeanTween.cancel(gameObject);
		transform.position = transform.parent.position;
		currentTarget = 0;
	}

	public void Action()
	{

	}

	public void Restore(){

	}
}
