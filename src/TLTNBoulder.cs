/*
 * A boulder that moves from one side toward local x 0 while shrinking from scale 4.5 to 0.35 over
 * 2.5 seconds, with its sound looping. It is then parked off-screen with its collider off. Reset
 * restores its start position, scale and collider.
 */
using UnityEngine;
using Google2u;

public class TLTNBoulder : MonoBehaviour {

	public int ID;
	public Vector3 defaultPosition;

	void Awake(){
		if(ID == 0){
			// ID 0 starts on the right and ID 1 on the left; any other ID keeps the value set in
			// the inspector.
			defaultPosition = new Vector3(10.5f, -2f, 0f);
		}else if(ID == 1){
			defaultPosition = new Vector3(-10.5f, -2f, 0f);
		}
	}

	public void Reset(){
		transform.localPosition = defaultPosition;
		transform.localScale = new Vector3(4.5f, 4.5f, 4.5f);
		GetComponent<Collider2D>().enabled = true;
		GetComponent<AudioSource>().Stop();
	}

	public void Launch(){
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().Play();
		LeanTween.moveLocalX(gameObject, 0f, 2.5f);
		LeanTween.scale(gameObject, new Vector3(0.35f, 0.35f, 0.35f), 2.5f).setOnComplete(()=>{
			falseDestroy();
		});
	}

	void OnCollisionEnter2D(Collision2D Col){
		if(Col.gameObject.CompareTag("Killing")){
			Physics2D.IgnoreCollision(Col.collider, GetComponent<Collider2D>());
		}

		if(Col.gameObject.CompareTag("TLTNBoulder")){
			
		}
	}
	
	public void falseDestroy(){
		GetComponent<AudioSource>().Stop();
		LeanTween.cancel(gameObject);
		GetComponent<Collider2D>().enabled = false;
		transform.localPosition = new Vector3(-100f, -100f, 1f);
	}
}
