using UnityEngine;

/// <summary>
/// Placeholder component with empty callbacks.
/// </summary>
public class DissapearObjects : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
