/*
 * Limits stage sprites to what a player light mask shows. Awake passes a fresh list and each
 * affected stage to Tracer.TraceSpritePart. Init supplies the player's masks. TriggerLight records
 * progress, plays effects, can swap the music, enables one mask and sets the gathered sprites to
 * VisibleInsideMask. EnableLight removes the masking, and RestoreLight turns the masks off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
public class LightTrigger : MonoBehaviour {
    public int triggerID = 1;
    public bool changeMusic;
    public AudioClip musicToBeSuddenlyReplaced;
  

    public List<Transform> affectedStages;
    public List<SpriteRenderer> allSpriteAffected;
    public List<SpriteMask> currentAvailableMask;
    public int maskActiveID;

    public List<AudioSource> soundEffects;

    void Awake () {

        allSpriteAffected = new List<SpriteRenderer>();
        foreach (Transform stage in affectedStages)
        {
            Tracer.TraceSpritePart(allSpriteAffected, stage);
        }
    }

    public void Init(List<SpriteMask> playerMasks)
    {
        currentAvailableMask = new List<SpriteMask>();
        // Keeps a reference to the caller's list, not a copy, so later changes to it show here.
        currentAvailableMask = playerMasks;
    }
    
    public void TriggerLight()
    {
        Debug.Log("Triggered");
        PlayerData.Instance._SavedData.UpdateHalfComplete(triggerID);
        // Disabling the collider stops further contacts with this trigger.
        GetComponent<Collider2D>().enabled = false;
        foreach (AudioSource AS in soundEffects)
        {
            AS.Play();
        }
        if (changeMusic)
        {
            GameplayController.instance.ChangeMusic(musicToBeSuddenlyReplaced);
        }
        try
        {
            foreach (SpriteMask mask in currentAvailableMask)
            {
                mask.enabled = false;
            }
            // If maskActiveID is out of range, the throw comes after every mask is already off.
            // For example, with 2 masks and ID 3, the catch enables mask 0.
            currentAvailableMask[maskActiveID].enabled = true;
        }catch(System.Exception e)
        {
            Debug.Log(e.Message);
            currentAvailableMask[0].enabled = true;
        }
        foreach (SpriteRenderer SR in allSpriteAffected)
        {
            SR.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        }

    }
    public void EnableLight()
    {
        foreach (SpriteRenderer SR in allSpriteAffected)
        {
            SR.maskInteraction = SpriteMaskInteraction.None;
        }
    }
    public void RestoreLight()
    {
        foreach (SpriteMask mask in currentAvailableMask)
        {
            mask.enabled = false;
        }
    }

}
