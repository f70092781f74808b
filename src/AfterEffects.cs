/*
 * Spawns a copy of each listed prefab at the given position and destroys every copy half a second
 * later.
 */
using System.Collections.Generic;
using UnityEngine;

public class AfterEffects : MonoBehaviour
{
    public List<GameObject> toBeInstantiated;
    public void Effect(Vector3 _position)
    {
        foreach(var k in toBeInstantiated)
        {
            Destroy(Instantiate(k, _position, Quaternion.identity), 0.5f);
        }
    }
}
