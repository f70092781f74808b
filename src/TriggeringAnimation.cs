/*
 * Forwards Action and Restore to the TrapWithAnimator on each listed object, so one trap can
 * animate several objects together.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggeringAnimation : MonoBehaviour
{
    public List<GameObject> animatedGameObject;

    public  void Action()
    {
        Debug.Log("Something");
        foreach (var k in animatedGameObject)
        {
            // Each listed object needs a TrapWithAnimator, or the loop throws at that entry.
            k.GetComponent<TrapWithAnimator>().Action();
        }
    }
    public void Restore()
    {
        foreach (var k in animatedGameObject)
        {
            k.GetComponent<TrapWithAnimator>().Restore();
        }
    }
}
