/*
 * Starts the ad SDK, restores normal time, then loads the next build-index scene three seconds
 * later.
 */
using UnityEngine;

public class AdInitialization : MonoBehaviour {
    
    void Awake()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        Time.timeScale = 1;
        Invoke("ShowNextLevel", 3.0f);              
    }

    void ShowNextLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
