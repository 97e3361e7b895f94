/*
 * Shows a Unity ad once at startup, only if one is already ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class reklam2 : MonoBehaviour {
    void Start ()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    void Update()
    {

    }
}
