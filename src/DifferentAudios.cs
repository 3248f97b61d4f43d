/*
 * Plays each clip in order on this AudioSource, one every 20 seconds starting at 20; a longer clip
 * is cut off by the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DifferentAudios : MonoBehaviour {

	public AudioClip[] clip;

	// Use this for initialization
	void Start () {
		StartCoroutine (PlayClips ());
	}

	IEnumerator PlayClips(){
		AudioSource audio = gameObject.GetComponent<AudioSource> ();
		for (int i = 0; i < clip.Length; i++) {
			yield return new WaitForSeconds (20);
			audio.clip = clip [i];
			audio.Play ();
		}
	}
}
