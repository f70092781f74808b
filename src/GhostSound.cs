/*
 * Plays a jump scare: stops this object's SoundPanEffect if one works, plays the scare clip, and
 * resumes its LeanTween tweens.
 */
using UnityEngine;
using DG.Tweening;
public class GhostSound : MonoBehaviour
{
    public AudioSource jumpScareSound;
    public void PlayScare(){
        try
        {
            GetComponent<SoundPanEffect>().StopSound();
        }
        catch(System.Exception)
        {

        }
    
        jumpScareSound.Play();
        LeanTween.resume(gameObject);
    }
}
