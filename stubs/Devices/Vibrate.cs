// Stand-in for the device's vibrator: a vibration is logged.
using UnityEngine;

public class Vibrate
{
    public static Vibrate Instance = new Vibrate();

    public void CreateOneShot(long milliseconds)
    {
        Debug.Log("Vibrate: " + milliseconds + " ms");
    }
}
