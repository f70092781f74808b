/*
 * A wall that, when enabled, slides to local x 0 over 0.15 seconds and becomes visible and solid.
 * When a Boulder touches it or DisableWall runs, it hides, drops its collider and returns to local
 * x 1.5.
 */
using UnityEngine;
using Google2u;

public class SuddenWall : MonoBehaviour {
	void OnEnable(){
		LeanTween.moveLocalX(gameObject, 0f, 0.15f).setEase(LeanTweenType.easeOutQuad).setOnComplete(()=>{
		});
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<BoxCollider2D>().enabled = true;
	}

	void OnDisable(){
LeanTween.cancel(gameObject);
		transform.localPosition = new Vector3(1.5f, 0f, 1f);
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider2D>().enabled = false;
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.name.Contains("Boulder")){
			gameObject.SetActive(false);
		}
	}

	public void DisableWall(){
		gameObject.SetActive(false);
	}

}
