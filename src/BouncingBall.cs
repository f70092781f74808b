/*
 * Launches the body straight up after a start delay, and again each time it enters a trigger
 * tagged Bouncing.
 */
using UnityEngine;

public class BouncingBall : MonoBehaviour
{
    public float startDelay;
    private Rigidbody2D thisRB;
    AudioSource thisAS;

    private void Awake()
    {
        thisAS = GetComponent<AudioSource>();
        thisRB = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        Invoke("Bounce", startDelay);
    }

    public void Bounce()
    {
        // Clearing isKinematic hands the body to physics, and the final assignment leaves exactly
        // 14.25 upward with no sideways or falling speed, so every bounce starts the same.
        thisRB.isKinematic = false; thisRB.velocity = Vector2.zero; thisRB.velocity = new Vector2(0, 14.25f);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Bouncing"))
        {
            Bounce();
        }
    }
}
