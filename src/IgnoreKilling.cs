/*
 * After a collision with a Killing-tagged collider, physics ignores that collider pair from then
 * on.
 */
using UnityEngine;

public class IgnoreKilling : MonoBehaviour {

    private void OnCollisionEnter2D(Collision2D Col)
    {
        if (Col.gameObject.CompareTag("Killing"))
        {
            Physics2D.IgnoreCollision(Col.collider, GetComponent<Collider2D>());
        }
    }
}
