/*
 * One answer pad in a quiz round. Init shows its text and presets a hidden result label. Standing
 * on the pad for 3 seconds submits the answer to the TLTNScript, and leaving early cancels the
 * submission. After the check the pad turns green or red, reveals the label and drops its boulder,
 * which resets to its spawn point 4 seconds later.
 */
using UnityEngine;
using Google2u;

public class TLTNAnswer : MonoBehaviour {

	public string answer;
	public ParticleSystem effects;
	public Transform boulderSpawnPoint;
	public GameObject boulder;
	public bool isCorrect = false;
	public TextMesh correctInCorrect;
	public TextMesh answerText;
	public TLTNScript coreTLTN;

	public void Init(string _answer, bool _isCorrect){
		// The text starts at zero scale so the tween below can grow it in.
		answerText.transform.localScale = Vector3.zero;
		answerText.text = string.Empty;
		answer = _answer;
		answerText.text = answer;
		GetComponent<BoxCollider2D>().enabled = true;

		LeanTween.scale(answerText.gameObject, Vector3.one, 0.25f).setEase(LeanTweenType.easeOutQuad);

		// The pad stays fully transparent until the player steps on it.
		GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		if(_isCorrect){
			correctInCorrect.text = "Benar";
			isCorrect = true;
		}else{
			correctInCorrect.text = "Salah";
			isCorrect = false;
		}
		correctInCorrect.gameObject.transform.localScale = Vector3.zero;
		GetComponent<Collider2D>().enabled = true;
		ResetBoulder();
	}

	public void ResetBoulder(){
		boulder.GetComponent<Rigidbody2D>().isKinematic = true;
		boulder.transform.position = boulderSpawnPoint.position;
		// Also clears any pending CheckAnswer or BoulderTopMove calls left over from an earlier
		// round.
		CancelInvoke();
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.CompareTag("Player")){
			// Cancels any running alpha or color tween first so two fades don't fight.
			LeanTween.cancel(gameObject);
			LeanTween.alpha(gameObject, 0.35f, 0.25f);
			Invoke("CheckAnswer", 3f);
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if(col.CompareTag("Player")){
			LeanTween.cancel(gameObject);
			LeanTween.alpha(gameObject, 0f, 0.25f);
			CancelInvoke("CheckAnswer");
		}
	}

	public void CheckAnswer(){
		if(coreTLTN.CheckAnswer(answer)){
			LeanTween.scale(correctInCorrect.gameObject, Vector3.one, 0.15f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.color(gameObject, new Color(Color.green.r, Color.green.g, Color.green.b, 0.25f), 0.15f);
			// A right answer drops the boulder after 0.5 seconds, a wrong one at once.
			Invoke("BoulderTopMove", 0.5f);
		}
		else
		{
			LeanTween.scale(correctInCorrect.gameObject, Vector3.one, 0.15f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.color(gameObject, new Color(Color.red.r, Color.red.g, Color.red.b, 0.25f), 0.15f);
			BoulderTopMove();
		}

		coreTLTN.LaunchBoulder();
	}

	public void RespondToAnswer(bool isRight){
		if(isRight){
			GetComponent<SpriteRenderer>().color = new Color(Color.green.r, Color.green.g, Color.green.b, 0.35f);
			Invoke("BoulderTopMove", 0.65f);
		}
		else{
			GetComponent<SpriteRenderer>().color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.35f);
			BoulderTopMove();
		}
	}

	public void BoulderTopMove(){
		boulder.GetComponent<Rigidbody2D>().isKinematic = false;
		boulder.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, -400f));
		Invoke("ResetBoulder", 4f);
	}
}
