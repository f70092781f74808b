/*
 * Startup: sets a 120 fps target, logs the OS, requests an interstitial from AdMobController, then
 * loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
public class Preload : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Application.targetFrameRate = 120;
        Debug.Log(" ======OPERATING SYSTEM ID===== : " + SystemInfo.operatingSystem);
        AdMobController.Instance.RequestIntersitial();
        LoadingScreenManager.LoadScene(2);
    }
}
