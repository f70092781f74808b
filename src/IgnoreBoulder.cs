/*
 * After the first contact with an object tagged TLTNBoulder, tells 2D physics to ignore collisions
 * between that object's collider and this one.
 */
using UnityEngine;

public class IgnoreBoulder : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D Col)
    {
        if(Col.gameObject.CompareTag("TLTNBoulder"))
        {
            Physics2D.IgnoreCollision(GetComponent<Collider2D>(),Col.collider);
        }
    }
}
