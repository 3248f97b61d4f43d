/*
 * Keeps background music in step with the saved SoundOnOff value every frame: 0 plays it if it has
 * stopped, 1 stops it, and any other value changes nothing.
 */
using UnityEngine;

public class BackAudio : MonoBehaviour
{

    AudioSource au;
    static int DestroyBackground;
    // Use this for initialization
    void Start()
    {
         au = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            au.playOnAwake = true;
            if (!au.isPlaying)
            {
                au.Play();
            }
        }else if(PlayerPrefs.GetInt("SoundOnOff") == 1){
            au.playOnAwake = false;
            au.Stop();
        }


    }
}
