/*
 * Makes a sound follow the player sideways: volume falls and stereo pan shifts with horizontal
 * offset. Update does nothing until Init supplies the player.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;

public class SoundPanEffect : MonoBehaviour {

	public Transform playerPos;
	public AudioSource thisSource;
	public float radius = 3f;
	public List <AudioSource> sources;
	public bool initialized = false;

	public void Init(Transform player){
		playerPos = player;
		initialized = true;
	}

	void Update(){
		if(initialized == false){
			return;
		}
		// Volume fades with horizontal distance and reaches 0 at radius, where the pan reaches its
		// side.
		thisSource.volume = 1f - Mathf.Abs(playerPos.position.x - transform.position.x) / radius;
		// Example: with the player 1.5 to the right and radius 3, volume is 0.5 and pan is 0.5.
		thisSource.panStereo = (playerPos.position.x - transform.position.x)  / radius;
	}

	public void PlaySound(){
		foreach(var a in sources){
			a.loop = true;
			a.Play();
		}
		thisSource.Play();
	}

	public void StopSound(){
		foreach(var a in sources){
			a.loop = true;
			a.Stop();
		}
		thisSource.Stop();
	}
}
