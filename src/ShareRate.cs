/*
 * Passes the given URL to Application.OpenURL to open it outside the game.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShareRate : MonoBehaviour
{
    private const string facebook = "http://fb.com/example-studio";

    public void GoToURL(string URL)
    {
        Application.OpenURL(URL);
    }
}
