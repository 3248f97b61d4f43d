/*
 * Starts otherClip1 on this AudioSource; SoundBtn cycles the assigned clip from 1 to 2 to none and
 * back to 1, without calling Play itself.
 */
using UnityEngine;

public class GameSound : MonoBehaviour {

	public AudioClip otherClip1;
	public AudioClip otherClip2;
	
	void Start () {
		AudioSource aud = GetComponent<AudioSource>();
		aud.clip = otherClip1;
		aud.Play();

	}

	public void  SoundBtn(){
		AudioSource aud = GetComponent<AudioSource>();
		if(aud.clip==otherClip1){
			aud.clip = otherClip2;
		} else if(aud.clip==otherClip2){
			aud.clip = null;
		} else if(aud.clip==null){
			aud.clip = otherClip1;
		}
	}


}
