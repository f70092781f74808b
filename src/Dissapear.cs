/*
 * Lets the player pass through a sprite: a player trigger contact fades it to 0.45 alpha and
 * disables its polygon collider, and Restore or disabling the component undoes both.
 */
using UnityEngine;

public class Dissapear : MonoBehaviour {

	void OnEnable()
    {

    }
	void OnDisable() {
        GetComponent<PolygonCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().color = Color.white;
    }
    void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.CompareTag("Player"))
        {
            Dissapearing();
            
        }
    }
    public void Dissapearing()
    {
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.45f);
        GetComponent<PolygonCollider2D>().enabled = false;
    }
    public void Restore()
    {
        GetComponent<PolygonCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    
}
