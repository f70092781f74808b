/*
 * Per-scene setup: outside the opening scene it hands the scene's PlayerBehaviour to
 * GameplayController. It also forwards player creation and counts game overs in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour {
    public bool isOpening;
    public int sceneID = 1;

    public Transform startPosition;
    public Transform playerParent;

    public PlayerBehaviour thePlayer;

    public GameObject playerPrefab;

    // Use this for initialization
    void Start () {
        if (isOpening == false) {
            thePlayer = FindObjectOfType<PlayerBehaviour>();
            GameplayController.instance.thePlayer = thePlayer;
        }

    }
    public void PlayerDie() {
        
    }
    public void LoadNextScene() {

        // sceneID is incremented before loading, so from 1 this loads build index 2 and keeps 2
        // for the next call.
        SceneManager.LoadScene(sceneID += 1);

    }

    public void CreatePlayer() {
        GameplayController.instance.CreatePlayer(startPosition, playerParent);
    }
    public void CreatePlayer(Transform pos, Transform parent) {
        startPosition = pos;
        GameplayController.instance.CreatePlayer(startPosition, parent);
    }
    public void PlayerGameOver() {
        // sessionTries starts at 0 if absent and grows by one per call.
        int tries = PlayerPrefs.GetInt("sessionTries", 0);
        tries++;
        PlayerPrefs.SetInt("sessionTries", tries);
    }
}
