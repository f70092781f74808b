/*
 * Drives a falling boulder. Enabling it makes it visible, solid and physics-driven. Landing on
 * Ground plays dust, shake and sound, freezes the boulder, then runs a follow-up chosen by
 * actionID. Most follow-ups move it sideways and then ask the parent's TriggerObject to restore,
 * while hitting a Wall disables both the wall and this boulder. OnDisable cancels tweens and
 * returns it, kinematic, to the parent's position.
 */
using UnityEngine;
using Google2u;

public class RegularBoulderBehaviour : MonoBehaviour {

	public int actionID;
	public SuddenMove afterMove;
	public GameObject afterObject;

	void Awake(){
		// Turns off collisions between this object's layer and layer 8 for every object on those
		// layers, not just this boulder.
		Physics2D.IgnoreLayerCollision(gameObject.layer, 8, true);
	}

	public void Active(){
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<Collider2D>().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;
	}

	void OnCollisionEnter2D(Collision2D Col){
		if(Col.gameObject.CompareTag("Ground")){
			transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			GetComponent<Rigidbody2D>().isKinematic = true;
			
			iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(0.15f, 0.15f, 0.15f), "time", 0.25f));
			GetComponent<AudioSource>().Play();

			NextEffect();
		}

		if(Col.gameObject.CompareTag("Killing")){
			// Only this pair of colliders stops colliding, so the boulder passes through the
			// Killing object.
			Physics2D.IgnoreCollision(Col.collider, GetComponent<Collider2D>());
		}

		if(Col.gameObject.CompareTag("Wall")){
			Col.gameObject.GetComponent<SuddenWall>().DisableWall();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Action 3 uses a value tween as a 3-second timer before hiding the boulder and playing the
	/// after-effect where it lies. IDs outside 0 to 3 do nothing.
	/// </summary>
	public void NextEffect(){
		if(actionID == 0)
		{
			LeanTween.moveLocalX(gameObject, transform.localPosition.x + 15f, 3f).setDelay(2f).setOnComplete(()=>{
				transform.parent.GetComponent<TriggerObject>().Restore();
			});
		}
		if(actionID == 1){
			LeanTween.moveLocalX(gameObject, transform.localPosition.x - 15f, 3f).setDelay(1.25f).setOnComplete(()=>{
				transform.parent.GetComponent<TriggerObject>().Restore();
				});
		}
		if(actionID == 2){
			LeanTween.scale(gameObject, new Vector3(0.25f, 0.25f, 0.25f), 2f).setDelay(1.25f);
			LeanTween.moveLocalX(gameObject, transform.localPosition.x + 7f, 2f).setDelay(1.25f).setOnComplete(()=>{
				transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
				transform.parent.GetComponent<TriggerObject>().Restore();
				});
		}
		if(actionID == 3){
			LeanTween.value(gameObject, 1f, 2f, 3f).setOnComplete(()=>{
				GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<Collider2D>().enabled = false;
				GetComponent<AfterEffects>().Effect(transform.position);
			});
		}
	}

	void OnEnable(){
		Active();
	}

	void OnDisable(){
		LeanTween.cancel(gameObject);
		if(afterObject){
			afterObject.SetActive(false);
		}
		transform.position = transform.parent.position;
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = true;
	}
}
