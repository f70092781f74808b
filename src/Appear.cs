/*
 * Keeps a hidden block that becomes visible and solid once the player touches it. Enabling arms
 * the collider with the sprite hidden, and a player contact calls Appearing.
 */
using UnityEngine;

public class Appear : MonoBehaviour {

	private void OnEnable()
    {
        GetComponent<Collider2D>().enabled = true;
        GetComponent<SpriteRenderer>().enabled = false;
    }
    private void OnDisable()
    {
        GetComponent<Collider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.CompareTag("Player"))
        {
            Appearing();
         }
    }
    private void OnCollisionEnter2D(Collision2D Col)
    {
        if (Col.gameObject.CompareTag("Player"))
        {
            Appearing();
        }
    }
    public void Appearing()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        // Turning off isTrigger makes later player contacts arrive as collisions, which
        // OnCollisionEnter2D also handles.
        GetComponent<Collider2D>().isTrigger = false;
    }
    public void Restore()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
