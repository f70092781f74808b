/*
 * Spins the object around Z at speed degrees per second, independent of frame rate.
 */
using UnityEngine;
using Google2u;

public class RotateStaticly : MonoBehaviour {

	public float speed = 5f;

	void Update () {
		this.transform.Rotate(new Vector3(0f, 0f, Time.deltaTime * speed));
	}
}
