/*
 * On a click, plays one audio clip through a coroutine. It sets isPlaying, which makes the base
 * class ignore clicks, and a callback passed to AudioExtensions.PlayAudio clears the flag again.
 * The sound goes through a separate object's AudioSource when one is assigned, otherwise through
 * this object's own.
 */
using UnityEngine;

public class ClickAndPlayAudio : Privibex.ClickEventMobile {
	
	public GameObject customAudioObject;
	public AudioClip[] audioClips;
	
	AudioSource source;

	void Start () {

		
		if (customAudioObject) {
			source = customAudioObject.GetComponent<AudioSource>();
		}
		
		else {
			//custom clip in this class
			source = GetComponent<AudioSource>();
		}
		
	}

	public override void Click (GameObject myGO) {
		isPlaying = true;

		// A random clip from audioClips is chosen only when no custom audio object is set. A
		// custom object keeps its own clip.
		if (audioClips.Length > 0 && !customAudioObject) {
			print("A");
			source.clip = audioClips[Random.Range(0, audioClips.Length)];
		}

		
		StartCoroutine(AudioExtensions.PlayAudio(source, source.clip, delegate(){
			isPlaying=false;
		}));

		
	}
	
	void Update () {
		base.Update();
	}
	
}
