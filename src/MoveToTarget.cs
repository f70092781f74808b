/*
 * Moves this object to target each time it is enabled. It either ping-pongs forever or makes one
 * eased move with optional looping audio and camera shake. After the single move, an AfterEffects
 * component, if present, fires after a random delay and the object is parked far off-screen.
 * Restore replays the sequence: OnDisable cancels the tweens and snaps the object to its parent,
 * then OnEnable starts again.
 */
using UnityEngine;
using Google2u;

public class MoveToTarget : MonoBehaviour {

	public Transform target;
	public bool isLoop = true;
	public bool isShake = false;
	public bool isAudioEnabled = false;
	public float timeTook = 4.2f;
	public bool isTriggeringAnother = false;
	public GameObject anotherTrigger;

	void OnEnable(){
		if(isLoop == true){
			// A random 0.5 to 1 second start delay keeps copies that are enabled together out of
			// step.
			LeanTween.move(gameObject, target.position, timeTook).setDelay(UnityEngine.Random.Range(0.5f, 1f)).setLoopType(LeanTweenType.pingPong);
		}
		else
		{
			if(isAudioEnabled){
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
			}

			if(isShake){
				iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(0.15f, 0.15f, 0.15f), "time", 4.5f));
			}
			LeanTween.move (
				gameObject,
				target.position,
				timeTook
			).setEase(LeanTweenType.easeOutSine).setOnComplete( () => {

				iTween.Stop(Camera.main.gameObject);
				  if(isAudioEnabled){
					GetComponent<AudioSource>().Stop();
				}
				if(GetComponent<AfterEffects>()){
					Invoke("DoAfterEffect", Random.Range(1.25f, 2f));
				}
			  });
		}
	}

	public void DoAfterEffect(){
		GetComponent<AfterEffects>().Effect(transform.position);
		if(isTriggeringAnother == true){
			anotherTrigger.SetActive(true);
		}
		gameObject.transform.position = new Vector3(-1000f, 0f, 0f);
	}

	void OnDisable(){
		LeanTween.cancel(gameObject);
		transform.position = transform.parent.position;
	}

	public void Action()
	{

	}

	public void Restore(){
		OnDisable();
		OnEnable();
	}
}
